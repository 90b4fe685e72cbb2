// The main menu and the level selection.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the main menu and level selection through Host, joining Start's output with a 0.2 s wait
/// so that startup lines are included. The tests cover keeping the screen awake, ad networks
/// starting once per run, delayed scene loads, the exit dialog and the store links. They also check
/// level locking, which Locked reads from the active state of each level button's first child, and
/// the selection tint.
/// </summary>
public class MenuTests
{
	[Fact]
	public void StartKeepsScreenAwakeAndStartsEveryAdNetworkOnce()
	{
		var screen = Host.Start() + Host.Do("wait 0.2");
		Assert.StartsWith("[scene] MainMenu", screen);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		var ads = GameObject.Find("Ads");
		Assert.NotNull(ads.GetComponent<S_AdsSetting>());
		Assert.NotNull(ads.GetComponent<S_Applovin>());
		// The banner id is read from the S_AdsSetting field value as set in the scene.
		Assert.Equal("Enter Banner id", S_AdsSetting.GetBannerID());
		Assert.True(S_AdmobInterstitial.instance.IsInterstitialLoaded());
		Assert.True(S_Applovin.InterstialLoaded);
		Assert.True(S_UnityAds.instance.IsUnityAd_available());
		Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default));
		// Back in the menu the ids are not taken again.
		var again = Host.Do("send S_CustomeUI CallScene", "send LevelSelection OnBack", "wait 0.2");
		Assert.Contains("[scene] MainMenu", again);
		Assert.DoesNotContain("requestInterstitial", again);
	}

	[Fact]
	public void PlayLoadsLevelSelectionThreeSecondsLater()
	{
		Host.Start();
		// OnPlay clicks and shows Loading at once, but the scene loads only after 3 s: nothing at
		// 2.8 s, and LevelSelection by 3.0 s.
		Assert.StartsWith("[sound] click\n[shown] Loading\n", Host.Do("send MainMenuControler OnPlay"));
		Assert.DoesNotContain("[scene]", Host.Do("wait 2.8"));
		Assert.Contains("[scene] LevelSelection", Host.Do("wait 0.2"));
	}

	[Fact]
	public void ExitDialogOpensByEscapeOrButtonAndQuitsOnYes()
	{
		Host.Start();
		Assert.Contains("[shown] Exit", Host.Do("key Escape"));
		Assert.Contains("[hidden] Exit", Host.Do("send MainMenuControler OnNo"));
		Assert.Contains("[shown] Exit", Host.Do("send MainMenuControler OnExit"));
		// Besides printing, OnYes sets Engine.Quitting.
		Assert.Contains("[quit]", Host.Do("send MainMenuControler OnYes"));
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void StoreLinksOpenTheirPages()
	{
		Host.Start();
		// The two menus each build their own developer and app pages; S_CustomeUI's rate link uses
		// its bundle id field as is, and OpenURL passes its argument through.
		var screen = Host.Do("send MainMenuControler OnMoreApps", "send MainMenuControler OnRateUs",
			"send S_CustomeUI OnRateUs", "send S_CustomeUI OnMoreApps", "send S_CustomeUI OpenURL https://example.org/a");
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=ZenlaVan", screen);
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.ZenlaVan.ParkingTruck", screen);
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=Enter bundle id", screen);
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example+Publisher", screen);
		Assert.Contains("[url] https://example.org/a", screen);
		Assert.Contains("[scene] LevelSelection", Host.Do("send S_CustomeUI CallScene"));
	}

	[Fact]
	public void FirstRunUnlocksLevelOneAndStoredLevelsStayUnlocked()
	{
		Host.Start();
		Host.Do("send S_CustomeUI CallScene");
		// With no stored value, entering the selection stores 1, which unlocks only level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevels"));
		Assert.Equal(new[] { false, true }, new[] { Locked(1), Locked(2) });
		PlayerPrefs.SetInt("UnlockLevels", 3);
		// Lock states are refreshed only when the selection scene loads again, hence the round
		// trip through the menu.
		Host.Do("send LevelSelection OnBack", "send S_CustomeUI CallScene");
		Assert.Equal(new[] { false, false, false, true }, new[] { Locked(1), Locked(2), Locked(3), Locked(4) });
	}

	static bool Locked(int level) => GameObject.Find("Level" + level).transform.GetChild(0).gameObject.activeSelf;

	[Fact]
	public void ChoosingAnUnlockedLevelPlaysIt()
	{
		Host.Start();
		PlayerPrefs.SetInt("UnlockLevels", 2);
		Host.Do("send S_CustomeUI CallScene");
		// Selecting locked level 3 prints nothing and changes no scene.
		Assert.Equal("", Host.Do("send LevelSelection OnLevelSelect 3"));
		Assert.Contains("[scene] MainMenu", Host.Do("send LevelSelection OnBack"));
		Host.Do("send S_CustomeUI CallScene");
		var screen = Host.Do("send LevelSelection OnLevelSelect 2");
		// The chosen button turns gray (0.5) after the click sound, then GamePlay1 loads with
		// LevelNo set to 2.
		Assert.Contains("[sound] click\n[color] Level2: RGBA(0.5, 0.5, 0.5, 1.0)", screen);
		Assert.Contains("[scene] GamePlay1", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void ChoosingAgainTurnsTheEarlierButtonWhite()
	{
		Host.Start();
		PlayerPrefs.SetInt("UnlockLevels", 3);
		Host.Do("send S_CustomeUI CallScene");
		var selection = GameObject.Find("LevelSelection");
		// Messages sent directly bypass Host.Do. Choosing 1 after 3 turns button 3 back to white
		// and leaves LevelNo at the last choice.
		selection.SendMessage("OnLevelSelect", 3);
		selection.SendMessage("OnLevelSelect", 1);
		Assert.Equal(Color.white, Host.Get<UnityEngine.UI.Image>("Level3").color);
		Assert.Equal(Color.gray, Host.Get<UnityEngine.UI.Image>("Level1").color);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
	}
}
