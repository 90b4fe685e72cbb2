/*
 * Button handlers that pick and show ads from several networks, falling back to another network
 * when the first choice has nothing loaded. OnCustomeAd counts calls in the PlayerPrefs key chart
 * and tries Chartboost once the count reaches 2. Otherwise it alternates between video and
 * interstitial networks through the shared flag S_AdsSetting.VideoTurn_Or_Interstitial, which
 * flips when a preferred network actually shows an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ON Button click Click for Ads 
/// </summary>
public class S_AdsOnClick : MonoBehaviour {


	
	void Start () {
	
	}
	void Update () {

	}

    /// <summary>
    /// Falls back to AppLovin only when AdMob has no interstitial ready; OnApplovinAdInterstitial
    /// then preloads if AppLovin has none either.
    /// </summary>
    public void OnAdmobInterstitial()
    {
        if(S_AdmobInterstitial.instance.IsInterstitialLoaded())
        {
            S_AdmobInterstitial.instance.show();
        }
        else
        {
            OnApplovinAdInterstitial();
        }
    }

    public void OnAdmobNativeSmall()
    {
        S_AdmobNativeSmall.instance.show();

    }

    /// <summary>
    /// Shows the AppLovin interstitial if S_Applovin reports one loaded; otherwise asks AppLovin to
    /// preload so a later call can show it.
    /// </summary>
    public void OnApplovinAdInterstitial()
    {
        if (S_Applovin.InterstialLoaded)
        {
            AppLovin.ShowInterstitial();
            print("called");
        }
        else
        {
            print("not loaded");
            AppLovin.PreloadInterstitial();
        }
    }

    /// <summary>
    /// Does nothing when no rewarded video is loaded, and it does not start a load itself.
    /// </summary>
    public void OnRewardedVideo()
    {
        if (S_AdmobRewardedVideo.instance.Isloaded())
        {
            S_AdmobRewardedVideo.instance.showVideo();
        }
    }
    public void OnUnityAd()
    {
        print(S_UnityAds.instance.IsUnityAd_available());
        if(S_UnityAds.instance.IsUnityAd_available())
        {
            S_UnityAds.instance.ShowUnityAd();
        }
    }

    public void OnChartboostInterstitial()
    {
        S_Chartboost.instance.ShowChartboost();
    }
    /// <summary>
    /// Returns whether Chartboost showed an ad and, if it did, resets the chart counter so the next
    /// two OnCustomeAd calls skip Chartboost.
    /// </summary>
    bool ShowChartBoost()
    {
        if (S_Chartboost.instance.ShowChartboost())
        {
            PlayerPrefs.SetInt("chart", 0);
            return true; 
        }
        return false;
    }

    public void OnCustomeAd()
    {
        // For example, with chart unset GetInt gives 0: the first call stores 1, the second stores
        // 2, and the third reaches this branch. If Chartboost shows nothing the counter stays at
        // 2, so every following call tries Chartboost again.
        if (PlayerPrefs.GetInt("chart") >= 2)
        {
            if (!ShowChartBoost())
            {

                // A true flag means a video turn: Unity Ads first, then AppLovin. With neither
                // ready, it preloads AppLovin and calls the AdMob show, which displays an
                // interstitial only if one is ready; the flag is left unchanged.
                if (S_AdsSetting.VideoTurn_Or_Interstitial)
                {
                    if (S_UnityAds.instance.IsUnityAd_available())
                    {
                        S_UnityAds.instance.ShowUnityAd();
                        S_AdsSetting.VideoTurn_Or_Interstitial = false;
                    }
                    else if (S_Applovin.InterstialLoaded)
                    {
                        AppLovin.ShowInterstitial();
                        S_AdsSetting.VideoTurn_Or_Interstitial = false;
                    }
                    else
                    {
                        AppLovin.PreloadInterstitial();

                        S_AdmobInterstitial.instance.show();


                    }
                }
                else
                {
                    // On an interstitial turn the order is AdMob, then AppLovin, then Unity Ads. A
                    // Unity ad shown here does not flip the flag, so the next call is again an
                    // interstitial turn.
                    if (S_AdmobInterstitial.instance.IsInterstitialLoaded())
                    {
                        S_AdmobInterstitial.instance.show();
                        S_AdsSetting.VideoTurn_Or_Interstitial = true;
                    }
                    
                    else if (S_Applovin.InterstialLoaded)
                    {
                        AppLovin.ShowInterstitial();
                        S_AdsSetting.VideoTurn_Or_Interstitial = true;
                    }
                    else if (S_UnityAds.instance.IsUnityAd_available())
                    {
                        S_UnityAds.instance.ShowUnityAd();
                    }
                    
                }
            }
        }

        else
        {
            // Counts this call toward the next Chartboost attempt before running the usual
            // rotation.
            PlayerPrefs.SetInt("chart", PlayerPrefs.GetInt("chart") + 1);

            if (S_AdsSetting.VideoTurn_Or_Interstitial)
            {
                if (S_UnityAds.instance.IsUnityAd_available())
                {
                    S_UnityAds.instance.ShowUnityAd();
                    S_AdsSetting.VideoTurn_Or_Interstitial = false;
                }
                else if (S_Applovin.InterstialLoaded)
                {
                    AppLovin.ShowInterstitial();
                    S_AdsSetting.VideoTurn_Or_Interstitial = false;
                }
                else
                {
                    AppLovin.PreloadInterstitial();

                    S_AdmobInterstitial.instance.show();


                }
            }
            else
            {
                if (S_AdmobInterstitial.instance.IsInterstitialLoaded())
                {
                    S_AdmobInterstitial.instance.show();
                    S_AdsSetting.VideoTurn_Or_Interstitial = true;
                }
             
                else if (S_Applovin.InterstialLoaded)
                {
                    AppLovin.ShowInterstitial();
                    S_AdsSetting.VideoTurn_Or_Interstitial = true;
                }
                else if (S_UnityAds.instance.IsUnityAd_available())
                {
                    S_UnityAds.instance.ShowUnityAd();
                }


            }
        }
    }


    public void loadScene(int no)
    {
        SceneManager.LoadScene(no);
    }
}
