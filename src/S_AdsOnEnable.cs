/*
 * Each time this object is enabled, it shows an interstitial from the network picked in the
 * inspector, then shows or hides the AdMob small native ad and the banner based on two more
 * inspector choices. The Custome choice runs a rotation. A counter stored in PlayerPrefs under
 * "chart" lets Chartboost be tried once it reaches 2. The shared flag
 * S_AdsSetting.VideoTurn_Or_Interstitial switches between a Unity-first and an AdMob-first
 * fallback chain. Every network is reached through singletons or static state in the other ad
 * classes, which S_AdsSetting.Start sets up.
 */
using UnityEngine;


public class S_AdsOnEnable : MonoBehaviour
{

	/// <summary>
	/// Nill matches no branch in OnEnable, so no interstitial is attempted.
	/// </summary>
	public enum Interstitial_Ads_Selection { Nill, admob_interstital, Applovin_Interstital,Unity_Ad,Chartboost,Custome };
	public Interstitial_Ads_Selection Select_Ad_Network;

	public enum AdmobNativLarg_Ads_Selection { Nill, Show, Hide };
	public enum AdmobNativSmall_Ads_Selection { Nill, Show, Hide };
	public enum Banner_Ads_Selection { Nill, Show, Hide } ;

	public AdmobNativSmall_Ads_Selection Select_Native;
	public Banner_Ads_Selection Select_Banner;

	/// <summary>
	/// This runs on every enable, not just the first one, so turning the object on again tries
	/// another interstitial.
	/// </summary>
	void OnEnable()
	{
		print(Select_Ad_Network+"...:...");
		if (Select_Ad_Network == Interstitial_Ads_Selection.admob_interstital) {
			S_AdmobInterstitial.instance.show ();
		} else if (Select_Ad_Network == Interstitial_Ads_Selection.Custome) {


			OnCustomeAd();

		}else if (Select_Ad_Network == Interstitial_Ads_Selection.Unity_Ad) {
			// Unity and AppLovin are checked for readiness here, while the AdMob and Chartboost
			// branches call show directly.
			if (S_UnityAds.instance.IsUnityAd_available ()) {
				S_UnityAds.instance.ShowUnityAd (); 
			}
		} else if (Select_Ad_Network == Interstitial_Ads_Selection.Chartboost) {
			S_Chartboost.instance.ShowChartboost ();
		} else if (Select_Ad_Network == Interstitial_Ads_Selection.Applovin_Interstital) {
			if (S_Applovin.InterstialLoaded) {
				AppLovin.ShowInterstitial ();
			}
		} 



		if (Select_Native == AdmobNativSmall_Ads_Selection.Show) {

			print("....NativeAdType Small called");

			S_AdmobNativeSmall.instance.show ();
		} else if (Select_Native == AdmobNativSmall_Ads_Selection.Hide) {
			S_AdmobNativeSmall.instance.hide ();
		}


		if (Select_Banner == Banner_Ads_Selection.Show) {
			S_AdmobBanner.instance.show ();
		} else if (Select_Banner == Banner_Ads_Selection.Hide) {
			S_AdmobBanner.instance.Hide ();
		}
	}
	void OnDisable()
	{
	}
	/// <summary>
	/// The counter resets to 0 only when Chartboost actually displayed. A miss leaves it at 2 or
	/// more, so Chartboost is tried again on the next custom call.
	/// </summary>
	private bool ShowChartBoost()
	{
		if (S_Chartboost.instance.ShowChartboost ()) {
			PlayerPrefs.SetInt ("chart", 0);
			return true;
		}
		return false;
	}
	public void OnCustomeAd()
	{
		// Example: the counter starts at 0 when the key is missing. The first call raises it to 1
		// and the second to 2, both using the rotation. The third call tries Chartboost and resets
		// the counter to 0 if it shows.
		if (PlayerPrefs.GetInt ("chart") >= 2)
		{
			if (!(ShowChartBoost ()))
			{
				// On the video turn, Unity is tried first and then AppLovin, and the flag becomes
				// false only if one of them shows. The last fallback asks AppLovin to preload and
				// calls AdMob show without changing the flag.
				if(S_AdsSetting.VideoTurn_Or_Interstitial ==true)
				{
					if(S_UnityAds.instance.IsUnityAd_available())
					{
						S_UnityAds.instance.ShowUnityAd();
						S_AdsSetting.VideoTurn_Or_Interstitial=false;
					}else if(S_Applovin.InterstialLoaded)
					{
						AppLovin.ShowInterstitial();
						S_AdsSetting.VideoTurn_Or_Interstitial=false;
					}else
					{
						AppLovin.PreloadInterstitial();
						S_AdmobInterstitial.instance.show();
					}
				}else
				{
					// On the AdMob turn, a shown AdMob or AppLovin ad sets the flag back to true.
					// A Unity fallback leaves it false, so the next call starts with AdMob again.
					if(S_AdmobInterstitial.instance.IsInterstitialLoaded())
					{
						S_AdmobInterstitial.instance.show();
						S_AdsSetting.VideoTurn_Or_Interstitial=true;
					}else if(S_Applovin.InterstialLoaded)
					{
						AppLovin.ShowInterstitial();
						S_AdsSetting.VideoTurn_Or_Interstitial=true;
					}else if(S_UnityAds.instance.IsUnityAd_available())
					{
						S_UnityAds.instance.ShowUnityAd();
					}
				}
			}
		} 
		else 
		{
			// The counter only goes up in this branch, before the rotation runs, so it climbs only
			// while Chartboost is not yet due.
			PlayerPrefs.SetInt ("chart", PlayerPrefs.GetInt ("chart") + 1);
			if(S_AdsSetting.VideoTurn_Or_Interstitial ==true)
			{
				if(S_UnityAds.instance.IsUnityAd_available())
				{
					S_UnityAds.instance.ShowUnityAd();
					S_AdsSetting.VideoTurn_Or_Interstitial=false;
				}else if(S_Applovin.InterstialLoaded)
				{
					AppLovin.ShowInterstitial();
					S_AdsSetting.VideoTurn_Or_Interstitial=false;
				}else
				{
					AppLovin.PreloadInterstitial();
					S_AdmobInterstitial.instance.show();
				}
			}else
			{
				if(S_AdmobInterstitial.instance.IsInterstitialLoaded())
				{
					S_AdmobInterstitial.instance.show();
					S_AdsSetting.VideoTurn_Or_Interstitial=true;
				}else if(S_Applovin.InterstialLoaded)
				{
					AppLovin.ShowInterstitial();
					S_AdsSetting.VideoTurn_Or_Interstitial=true;
				}else if(S_UnityAds.instance.IsUnityAd_available())
				{
					S_UnityAds.instance.ShowUnityAd();
				}
			}
		}
	}

	void Start ()
	{
	}
	void Update () {
	}
}
