/*
 * Holds the ad ids, the bundle id and the more-apps link entered in the inspector, copies them
 * into static fields on the first Start, and starts the ad networks. A static guard makes this run
 * once per session, even if the component appears again in later scenes. Other classes read the
 * values through the static getters, which return empty strings until that first Start. It also
 * seeds the shared turn flag that S_AdsOnEnable toggles.
 */
using UnityEngine;

[RequireComponent(typeof(S_Applovin))]

public class S_AdsSetting : MonoBehaviour
{
	/// <summary>
	/// This is the shared turn flag for the custom rotation: true means try Unity video first, and
	/// false means try the AdMob interstitial first.
	/// </summary>
	public static bool VideoTurn_Or_Interstitial;

	[Header("	Enter AD Ids")]
	[Header(" ")]
	[SerializeField]
	private string Admob_Banner="Enter Banner id";

	[SerializeField]
	private string Admob_Interstitial="Enter Interstitial id";

	[SerializeField]
	private string Admob_Native="Enter Native id";


	public enum  AdmobNativLarg_Position{Top,TopLeft,Topright,Bottom,BottomLeft,BottomRight}

	public enum  AdmobNativSmall_Position{Top,TopLeft,Topright,Bottom,BottomLeft,BottomRight}


	private static string Admob_BannerId=string.Empty;
	private static string Admob_InterstitialId=string.Empty;
	private static string Admob_NativeId=string.Empty;
	private static string Admob_RewardedVideoId=string.Empty;
	private static string Unity_Id=string.Empty;
	private static string App_Id=string.Empty;
	private static string MoreApp=string.Empty;



	[SerializeField]
	private string Admob_RewardedVideo="Enter Rewardedvideo id";

	[SerializeField]
	private string Unity_Ad_id="Enter Unity id";


	[Header("")]
	[SerializeField]
	private string bundle_id="Enter bundle id";
	[Header("")]
	[SerializeField]
	private string MoreApps_id="https://play.google.com/store/apps/developer?id=Example+Publisher";



	/// <summary>
	/// Because this is static it survives scene loads, so Start on any later S_AdsSetting sees it
	/// true and does nothing.
	/// </summary>
	private static bool Setting_Instant;
	void Start ()
	{
		if (!Setting_Instant) 
		{
			
			Setting_Instant = true;
			VideoTurn_Or_Interstitial = true;
			//Enter AD Ids
			Admob_BannerId=Admob_Banner;
			Admob_InterstitialId=Admob_Interstitial;
			Admob_NativeId=Admob_Native;
			Admob_RewardedVideoId=Admob_RewardedVideo;
			Unity_Id=Unity_Ad_id;
			App_Id=bundle_id;
			MoreApp=MoreApps_id;

			DontDestroyOnLoad (this);
			AdsInit ();

		}
	}
	/// <summary>
	/// instantiatUnityAd reads GetUnityID, so the static ids must be filled in before this runs, as
	/// Start does. ShowChartboostS runs after the Chartboost cache request, and it shows an
	/// interstitial only if one is already cached.
	/// </summary>
	void AdsInit()
	{
		S_Chartboost.instance.requestInterstitial();
		S_AdmobBanner.instance.requestInterstitial ();
		S_AdmobInterstitial.instance.requestInterstitial ();
		S_AdmobNativeSmall.instance.requestInterstitial ();
		S_AdmobRewardedVideo.instance.requestInterstitial ();
		S_UnityAds.instance.instantiatUnityAd ();
		AppLovin.SetUnityAdListener ("Ads");
		AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
		S_Chartboost.instance.ShowChartboostS ();
	}

	public static string GetBannerID()
	{
		return Admob_BannerId;
	}
	public static string GetInterstitialID()
	{
		return Admob_InterstitialId;
	}
	public static string GetNativeSmallID()
	{
		return Admob_NativeId;
	}
	public static string GetRewardedVideoID()
	{
		return Admob_RewardedVideoId;
	}
	public static string GetUnityID()
	{
		return Unity_Id;
	}
	public static string GetBundleId()
	{
		return App_Id;
	}
	public static string GetMoreAppsLink()
	{
		return MoreApp;
	}
}
