// The ads kit as the example's scenes place it.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the ad kit by restarting the MainMenu scene through Host, sending commands and matching
/// the lines the networks print. StartWithout blanks the chosen S_AdsSetting id fields inside
/// Host.Start's callback, which runs after the scene is built and before its first frame, so the
/// networks already see the empty ids when they first request. The tests read statics that outlive
/// a scene, such as S_AdsSetting.VideoTurn_Or_Interstitial and the "chart" count in PlayerPrefs.
/// Each test depends on running alone, which Host's assembly attribute ensures by turning off
/// parallel runs.
/// </summary>
public class AdsTests
{
	// Starts the menu with these S_AdsSetting ids left empty, and lets the first ads load.
	static void StartWithout(params string[] emptyIds)
	{
		Host.Start(() =>
		{
			foreach (var id in emptyIds)
				Host.Set(Host.Get<S_AdsSetting>("Ads"), id, "");
		});
		// The 0.2 s wait lets the first requests report loaded; AdButtonsShowTheirNetworks shows
		// AppLovin still answering "not loaded" before this wait.
		Host.Do("wait 0.2");
	}

	[Fact]
	public void DialogsShowAndHideTheirAds()
	{
		StartWithout();
		// Escape on the menu opens the exit dialog, which shows the native ad and then the banner;
		// OnNo hides them in the same order.
		var screen = Host.Do("key Escape");
		Assert.Contains("[admob] native shown\n[admob] banner shown\n", screen);
		Assert.Contains("[admob] native hidden\n[admob] banner hidden\n", Host.Do("send MainMenuControler OnNo"));
		// Enters flight level 1, where each GameController dialog brings its own network: fail
		// shows AdMob, pause shows Unity video, and resume shows AppLovin.
		Host.Do("send S_CustomeUI CallScene", "send LevelSelection OnLevelSelect 1");
		Assert.Contains("[admob] interstitial shown", Host.Do("send GameController OnLevelFail"));
		Assert.Contains("[unityads] video shown", Host.Do("send GameController OnPause"));
		Assert.Contains("[applovin] interstitial shown", Host.Do("send GameController OnResume"));
		// Activating TimesUp directly, with no command, is enough for its Chartboost interstitial
		// to appear within the next 0.1 s.
		GameObject.Find("Dialogs").transform.FindChild("TimesUp").gameObject.SetActive(true);
		Assert.Contains("[chartboost] interstitial shown", Host.Do("wait 0.1"));
		Assert.Contains("[unityads] video shown", Host.Do("send GameController OnLevelComplete"));
	}

	[Fact]
	public void CustomRotationAlternatesAndTriesChartboostOnceTheCountReachesTwo()
	{
		StartWithout();
		// Rotation trace: call 1 shows the video and call 2 the AdMob interstitial, leaving
		// "chart" at 2; call 3 sees 2, shows Chartboost and resets the count to 0; call 4 starts
		// over with the video.
		Assert.Contains("[unityads] video shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
		Assert.Contains("[admob] interstitial shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
		Assert.Equal(2, PlayerPrefs.GetInt("chart"));
		Assert.Contains("[chartboost] interstitial shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
		Assert.Equal(0, PlayerPrefs.GetInt("chart"));
		Assert.Contains("[unityads] video shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
	}

	[Fact]
	public void RotationFallsBackToAppLovinWhereVideoAndAdmobHaveNoAd()
	{
		// With the Unity and AdMob interstitial ids blank, both turns fall back to AppLovin while
		// the turn flag still flips. The 0.3 s wait lets AppLovin load again after the first ad
		// closes.
		StartWithout("Unity_Ad_id", "Admob_Interstitial");
		Assert.Contains("[applovin] interstitial shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
		Assert.False(S_AdsSetting.VideoTurn_Or_Interstitial);
		Host.Do("wait 0.3");
		Assert.Contains("[applovin] interstitial shown", Host.Do("send S_AdsOnClick OnCustomeAd"));
		Assert.True(S_AdsSetting.VideoTurn_Or_Interstitial);
	}

	[Fact]
	public void VideoTurnWithNoVideoPreloadsAppLovinAndKeepsTheTurn()
	{
		// Host.Start is used without the 0.2 s wait, and the rotation is driven through an added
		// S_AdsOnDisable called directly rather than by message.
		Host.Start(() => Host.Set(Host.Get<S_AdsSetting>("Ads"), "Unity_Ad_id", ""));
		var rotation = GameObject.Find("S_AdsOnClick").AddComponent<S_AdsOnDisable>();
		rotation.OnCustomeAd();
		Assert.True(S_AdsSetting.VideoTurn_Or_Interstitial);
		// On the video turn with no video, nothing is shown even after 0.3 s, and the turn stays
		// true; only the next call reaches AppLovin and flips it to false.
		var screen = Host.Do("wait 0.3");
		Assert.DoesNotContain("interstitial shown", screen);
		Assert.DoesNotContain("video shown", screen);
		rotation.OnCustomeAd();
		Assert.Contains("[applovin] interstitial shown", Host.Do());
		Assert.False(S_AdsSetting.VideoTurn_Or_Interstitial);
		Assert.Equal(0, PlayerPrefs.GetInt("chart"));
	}

	[Fact]
	public void AdButtonsShowTheirNetworks()
	{
		Host.Start();
		// Before any wait, AppLovin has nothing loaded. The second AdMob call below falls through
		// to AppLovin because AdMob's single ad is spent, and a repeated Chartboost call prints
		// nothing.
		Assert.Contains("[log] not loaded", Host.Do("send S_AdsOnClick OnApplovinAdInterstitial"));
		Host.Do("wait 0.2");
		Assert.Contains("[admob] interstitial shown", Host.Do("send S_AdsOnClick OnAdmobInterstitial"));
		Assert.Contains("[applovin] interstitial shown", Host.Do("send S_AdsOnClick OnAdmobInterstitial"));
		Assert.Contains("[admob] native shown", Host.Do("send S_AdsOnClick OnAdmobNativeSmall"));
		Assert.Contains("[admob] rewarded video shown", Host.Do("send S_AdsOnClick OnRewardedVideo"));
		Assert.Contains("[unityads] video shown", Host.Do("send S_AdsOnClick OnUnityAd"));
		Assert.Contains("[chartboost] interstitial shown", Host.Do("send S_AdsOnClick OnChartboostInterstitial"));
		Assert.DoesNotContain("[chartboost]", Host.Do("send S_AdsOnClick OnChartboostInterstitial"));
		Assert.Contains("[scene] LevelSelection", Host.Do("send S_AdsOnClick loadScene 1"));
	}

	[Fact]
	public void RewardedVideoComesFromUnityElseAdmobAndReachesTheReward()
	{
		StartWithout();
		Assert.Contains("[unityads] rewardedVideo shown", Host.Do("send S_Rewardedvideo ShowRewardedVideo"));
		Assert.Contains("[log] The ad was successfully shown.", Host.Do("wait 0.1"));
		// Restarts the whole engine mid-test with the Unity id blank, so the rewarded video comes
		// from AdMob and its reward callback logs the amount.
		StartWithout("Unity_Ad_id");
		Assert.Contains("[admob] rewarded video shown", Host.Do("send S_Rewardedvideo ShowRewardedVideo"));
		Assert.Contains("[log] User rewarded with: 10000", Host.Do("wait 0.1"));
	}

	[Fact]
	public void AdsAreAskedForAgainAfterTheyClose()
	{
		StartWithout();
		// Showing each ad clears its loaded flag; the 0.3 s wait covers the close handlers
		// requesting again.
		var screen = Host.Do("send S_AdsOnClick OnAdmobInterstitial", "send S_AdsOnClick OnRewardedVideo", "send S_AdsOnClick OnApplovinAdInterstitial");
		Assert.False(S_AdmobInterstitial.instance.IsInterstitialLoaded());
		Assert.False(S_AdmobRewardedVideo.instance.Isloaded());
		screen += Host.Do("wait 0.3");
		// IndexOf with a start index returns -1 when the later text is missing, so these checks
		// pass only if the new request comes after the close.
		Assert.True(screen.IndexOf("requestInterstitial", screen.IndexOf("[AdmobInterstitial]->HandleAdClosed")) > 0);
		Assert.True(screen.IndexOf("LOADEDINTER", screen.IndexOf("HIDDENINTER")) > 0);
		Assert.True(S_AdmobInterstitial.instance.IsInterstitialLoaded());
		Assert.True(S_AdmobRewardedVideo.instance.Isloaded());
		Assert.True(S_Applovin.InterstialLoaded);
		// Delivering the failure event straight to the Ads object clears AppLovin's static loaded
		// flag.
		GameObject.Find("Ads").SendMessage("onAppLovinEventReceived", "LOADINTERFAILED");
		Assert.False(S_Applovin.InterstialLoaded);
	}

	[Fact]
	public void AdmobFailsWithoutAnAdUnitId()
	{
		// With the AdMob ids blank, no interstitial loads and the exit dialog shows no banner. The
		// native ad shows, logs, is destroyed in one frame, and then shows again 0.1 s later.
		StartWithout("Admob_Interstitial", "Admob_Banner");
		Assert.False(S_AdmobInterstitial.instance.IsInterstitialLoaded());
		Assert.DoesNotContain("[admob] banner", Host.Do("key Escape"));
		Assert.Contains("[admob] native shown\n[log] ....................\n[admob] native destroyed\n", Host.Do("send S_AdmobNativeAds ShowNativeAd"));
		Assert.Contains("[admob] native shown", Host.Do("wait 0.1"));
	}
}
