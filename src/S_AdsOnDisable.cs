/*
 * Lets a scene object trigger ads when it is disabled. Three Inspector-set fields choose an
 * interstitial network, whether the small native ad is shown or hidden, and whether the banner is
 * shown or hidden. OnDisable applies the interstitial choice first, then the native and banner
 * choices, each independent of the others, and Nill leaves that part alone.
 */
using UnityEngine;
/// <summary>
/// Shows or hides ads when the object is disabled
/// </summary>

public class S_AdsOnDisable : MonoBehaviour
{
    /// <summary>
    /// Nill skips interstitials entirely; Custome runs the local OnCustomeAd rotation, and each
    /// other value calls only its own network.
    /// </summary>
    public enum Interstitial_Ads_Selection
    {
        Nill = 0,
        admob_interstital,
        Applovin_Interstital,
        Chartboost,
        Unity_Ad,
        Custome,
    }
    public enum Banner_Ads_Selection
    {
        Nill = 0,
        Show,
        Hide
    }
    public enum AdmobNativSmall_Ads_Selection
    {
        Nill = 0,
        Show,
        Hide
    }
    public enum AdmobNativLarg_Ads_Selection
    {
        Nill = 0,
        Show,
        Hide
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {


    }

    public Interstitial_Ads_Selection Select_Ad_Network;
    public AdmobNativSmall_Ads_Selection Select_Native;
    public Banner_Ads_Selection Select_Banner;

    /// <summary>
    /// Runs whenever Unity disables this component or its GameObject, including when the object is
    /// destroyed or its scene unloads.
    /// </summary>
    void OnDisable()
    {
        print(Select_Ad_Network + "...:...");
        if (Select_Ad_Network == (Interstitial_Ads_Selection.admob_interstital))
        {
            S_AdmobInterstitial.instance.show();

        }
        else if (Select_Ad_Network == (Interstitial_Ads_Selection.Custome))
        {
            OnCustomeAd();
        }

      
        else if (Select_Ad_Network == (Interstitial_Ads_Selection.Unity_Ad ))
        {

            // Unity Ads and AppLovin are shown only when ready; unlike the AdMob path, nothing is
            // loaded when they are not.
            if (S_UnityAds.instance.IsUnityAd_available())
            {
                S_UnityAds.instance.ShowUnityAd();
            }

        }

        else if (Select_Ad_Network == (Interstitial_Ads_Selection.Applovin_Interstital))
        {
            if (S_Applovin.InterstialLoaded)
            {
                AppLovin.ShowInterstitial();
            }
        }

        else if (Select_Ad_Network == (Interstitial_Ads_Selection.Chartboost))
        {
            S_Chartboost.instance.ShowChartboost();
        }
        
        
      

        //.......NAtive.......
        if (Select_Native == (AdmobNativSmall_Ads_Selection.Show))
        {
            S_AdmobNativeSmall.instance.show();
        }
        else if (Select_Native == (AdmobNativSmall_Ads_Selection.Hide))
        {
            S_AdmobNativeSmall.instance.hide();
        }

        //.......Banner........
        if (Select_Banner == (Banner_Ads_Selection.Show))
        {
            S_AdmobBanner.instance.show();
        }
        else if (Select_Banner == (Banner_Ads_Selection.Hide))
        {
            S_AdmobBanner.instance.Hide();
        }
    }

    /// <summary>
    /// Same video and interstitial rotation as S_AdsOnClick.OnCustomeAd but without the Chartboost
    /// counter. It reads and updates the same S_AdsSetting.VideoTurn_Or_Interstitial flag, so both
    /// classes share one alternation.
    /// </summary>
    public void OnCustomeAd()
    {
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
                // With neither video network ready, AppLovin preloads and AdMob's show runs, which
                // displays an interstitial only if one is ready and otherwise starts a load; the
                // flag stays true either way.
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
