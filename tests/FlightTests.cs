// The flight level.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

/// <summary>
/// Checks a flight level through Host.Fly, which starts the menu, unlocks the given level and
/// selects it, so the returned text holds the level's setup lines. Levels above 5 reuse the Level3
/// to Level5 layouts together with their ring counts and minutes. Other tests drive rings,
/// collisions, the timer and dialog buttons with commands. They then read the printed lines,
/// Time.timeScale and the PlayerPrefs keys "UnlockLevels" and "LevelNo".
/// </summary>
public class FlightTests
{
	[Theory]
	[InlineData(1, "Level1", 2, 2)]
	[InlineData(2, "Level2", 4, 4)]
	[InlineData(3, "Level3", 6, 6)]
	[InlineData(4, "Level4", 8, 7)]
	[InlineData(5, "Level5", 9, 8)]
	[InlineData(6, "Level3", 6, 6)]
	[InlineData(7, "Level4", 8, 7)]
	[InlineData(8, "Level5", 9, 8)]
	[InlineData(10, "Level5", 9, 8)]
	public void SetupShowsTheLevelItsFirstRingAndTheTimer(int level, string layout, int rings, int minutes)
	{
		var screen = Host.Fly(level);
		Assert.Contains("[shown] " + layout + "\n", screen);
		Assert.Contains("[shown] Ring1\n[turned] Arrow", screen);
		Assert.Contains("[text] Rings: 0/" + rings + "\n", screen);
		Assert.Contains("[text] Timer: " + minutes + " : 00\n", screen);
		// The arrow's forward vector must equal the first ring's position as a unit vector.
		Assert.Equal(GameObject.Find("Ring1").transform.position.normalized, GameObject.Find("Arrow").transform.forward);
	}

	[Fact]
	public void EachRingCountsAndShowsTheNextUntilTheLast()
	{
		Host.Fly(1);
		var screen = Host.Do("trigger Plane Ring1");
		Assert.Contains("[sound] checkpoint", screen);
		Assert.Contains("[shown] Ring2", screen);
		Assert.Contains("[text] Rings: 1/2", screen);
		Assert.Equal(GameObject.Find("Ring2").transform.position.normalized, GameObject.Find("Arrow").transform.forward);
		// Level 1 has two rings, so after Ring2 nothing further is shown or turned, even 0.5 s
		// later.
		screen = Host.Do("trigger Plane Ring2", "wait 0.5");
		Assert.Contains("[text] Rings: 2/2", screen);
		Assert.DoesNotContain("[shown]", screen);
		Assert.DoesNotContain("[turned]", screen);
	}

	[Fact]
	public void LaterLevelsShowTheirNextRingToo()
	{
		Host.Fly(6);
		var screen = Host.Do("trigger Plane Ring1");
		Assert.Contains("[shown] Ring2", screen);
		Assert.Contains("[text] Rings: 1/6", screen);
		// For level 6 the next ring is found as a child of the reused Level3 layout.
		Assert.Equal(GameObject.Find("Level3"), GameObject.Find("Ring2").transform.parent.gameObject);
	}

	[Fact]
	public void TimerCountsDownAndEndsWithTimeUp()
	{
		Host.Fly(1);
		// Level 1 runs 120 s: 1 s gives 1:59, and 55 s in total gives 1:05. By 121 s, TimesUp is
		// shown right after 0:01 and before 0:00 is printed, and the timer then prints nothing
		// more.
		Assert.Contains("[text] Timer: 1 : 59", Host.Do("wait 1"));
		Assert.Contains("[text] Timer: 1 : 05", Host.Do("wait 54"));
		var screen = Host.Do("wait 66");
		Assert.Contains("[text] Timer: 0 : 01\n[shown] TimesUp\n", screen);
		Assert.Contains("[text] Timer: 0 : 00\n", screen);
		Assert.DoesNotContain("Timer", Host.Do("wait 3"));
	}

	[Fact]
	public void TimerStandsStillWhilePaused()
	{
		Host.Fly(2);
		// Level 2 has 4 minutes. Two seconds pass before the pause, the 5 paused seconds do not
		// count, and one more second after resuming leaves 240 - 3 = 237 s, printed as 3 : 57.
		Host.Do("wait 2", "send DialogBoxController OnPress 3");
		Assert.DoesNotContain("Timer", Host.Do("wait 5"));
		Assert.Contains("[text] Timer: 3 : 57", Host.Do("send DialogBoxController OnPress 4", "wait 1"));
	}

	[Fact]
	public void SpeedShowsTheVelocityCutToAWholeNumber()
	{
		Host.Fly(1);
		// The velocity (3, 4, 12.9) has magnitude √191.41 ≈ 13.84, which prints as 13, so it is
		// truncated rather than rounded.
		Assert.Contains("[text] Speed: 13\n", Host.Do("velocity Plane 3 4 12.9"));
	}

	[Fact]
	public void FinalRingCompletesTwoSecondsLaterAndUnlocksTheNext()
	{
		Host.Fly(2);
		// Completion after FinalRing waits 2 s: nothing at 1.8 s, then the listener is muted and
		// LevelComplete appears at 2.0 s. Time.timeScale drops to 0, and the extra second does not
		// unlock again.
		Assert.DoesNotContain("LevelComplete", Host.Do("trigger Plane FinalRing", "wait 1.8"));
		var screen = Host.Do("wait 0.2");
		Assert.Contains("[listener] muted\n[shown] LevelComplete\n", screen);
		Assert.Contains("[shown] RateUs", screen);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
		Assert.Equal(0, Time.timeScale);
		Host.Do("wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
	}

	[Theory]
	[InlineData(3, 3, 4, false)]
	[InlineData(4, 4, 5, true)]
	[InlineData(7, 9, 9, true)]
	[InlineData(1, 3, 3, false)]
	[InlineData(10, 10, 10, false)]
	public void CompletionUnlocksOnlyFromTheHighestAndAsksRatingAfterTwoFourSeven(int level, int unlocked, int after, bool rateUs)
	{
		Host.Fly(level);
		// Overrides the unlock value that Fly stored, so the level played can sit below the
		// highest.
		PlayerPrefs.SetInt("UnlockLevels", unlocked);
		var screen = Host.Do("send DialogBoxController OnComplete", "wait 2");
		Assert.Contains("[shown] LevelComplete", screen);
		Assert.Equal(rateUs, screen.Contains("[shown] RateUs"));
		Assert.Equal(after, PlayerPrefs.GetInt("UnlockLevels"));
	}

	[Fact]
	public void LevelCompleteScriptKeepsTheSameRuleWhenItStarts()
	{
		Host.Fly(4);
		var screen = Host.Do("send GameController OnLevelComplete", "wait 0.1");
		Assert.Contains("[shown] LevelComplete", screen);
		Assert.Contains("[shown] RateUs", screen);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockLevels"));
	}

	[Fact]
	public void HittingABuildingCrashesAndFailsAfterOneAndAHalfSeconds()
	{
		Host.Fly(1);
		// A wing hitting a building shows the flame, hides the power button and plays the crash
		// sound. The wings' body becomes dynamic and the air brakes engage; LevelFail comes
		// between 1.3 s and 1.4 s later.
		var screen = Host.Do("trigger Wings Building");
		Assert.Contains("[shown] Flame\n[hidden] PowerButton\n[sound] crash\n", screen);
		Assert.False(Host.Get<Rigidbody>("Wings").isKinematic);
		Assert.True(Host.Get<AeroplaneUserControl2Axis>("Plane").airBrakes);
		screen = Host.Do("wait 1.3");
		Assert.DoesNotContain("crash", screen);
		Assert.DoesNotContain("LevelFail", screen);
		Assert.Contains("[listener] muted\n[shown] LevelFail", Host.Do("wait 0.1"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EachCollisionTakesHealthUntilTheLevelFails()
	{
		Host.Fly(1);
		// Each collision removes 0.05. After the first hit and 17 more in the loop (18 in all),
		// the bar stands at 0.10, and the 19th and 20th hits empty it and fail the level. Once
		// failed, further collisions print no fill.
		Assert.Contains("[fill] HealthBar: 0.95\n", Host.Do("collide Plane"));
		for (int hit = 2; hit < 19; hit++)
			Assert.DoesNotContain("LevelFail", Host.Do("collide Plane"));
		Assert.Contains("[shown] LevelFail", Host.Do("collide Plane", "collide Plane"));
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("[fill]", Host.Do("collide Plane"));
	}

	[Fact]
	public void DialogButtonsPauseResumeAndLeave()
	{
		Host.Fly(10);
		// OnPress codes seen here: 3 pauses with a Unity video, 4 resumes with AppLovin, 1 goes to
		// level selection, 5 replays the level and 2 goes to the main menu.
		var screen = Host.Do("send DialogBoxController OnPress 3");
		Assert.StartsWith("[sound] click\n[listener] muted\n[shown] Pause\n", screen);
		Assert.Contains("[unityads] video shown", screen);
		Assert.Equal(0, Time.timeScale);
		screen = Host.Do("send DialogBoxController OnPress 4");
		Assert.StartsWith("[listener] unmuted\n[hidden] Pause\n", screen);
		Assert.Contains("[applovin] interstitial shown", screen);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[scene] LevelSelection", Host.Do("send DialogBoxController OnPress 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Host.Do("send LevelSelection OnLevelSelect 1");
		Assert.Contains("[scene] GamePlay1", Host.Do("send DialogBoxController OnPress 5"));
		var dialogBox = Host.Get<DialogBoxController>("DialogBoxController");
		// Calling OnPress(5) directly shows Loading; InReplay hides it again, yet GamePlay1 still
		// loads within the following 0.1 s.
		dialogBox.OnPress(5);
		Assert.True(dialogBox.Loading.activeSelf);
		dialogBox.InReplay();
		Assert.False(dialogBox.Loading.activeSelf);
		Assert.Contains("[scene] GamePlay1", Host.Do("wait 0.1"));
		Assert.Contains("[scene] LevelSelection", Host.Do("send DialogBoxController LevelSel"));
		Host.Do("send LevelSelection OnLevelSelect 1");
		Assert.Contains("[scene] MainMenu", Host.Do("send DialogBoxController OnPress 2"));
		Host.Do("send S_CustomeUI CallScene", "send LevelSelection OnLevelSelect 1");
		Assert.Contains("[shown] Loading\n[sound] click\n[scene] MainMenu", Host.Do("send DialogBoxController MainMenu"));
	}

	[Fact]
	public void GameControllerButtons()
	{
		Host.Fly(10);
		Assert.Contains("[shown] Pause", Host.Do("send GameController OnPause"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("[hidden] Pause", Host.Do("send GameController OnResume"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[shown] LevelFail", Host.Do("send GameController OnLevelFail"));
		// OnNext reloads GamePlay and moves LevelNo forward one at a time, to 1 and then 2.
		Assert.Contains("[scene] GamePlay\n", Host.Do("send GameController OnNext"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Host.Do("send GameController OnNext");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Assert.Contains("[scene] GamePlay\n", Host.Do("send GameController OnRestart"));
		GameObject.Find("Dialogs").transform.FindChild("RateUs").gameObject.SetActive(true);
		Assert.Contains("[hidden] RateUs", Host.Do("send GameController OnRateUsDisable"));
		Assert.Contains("[scene] MainMenu", Host.Do("send GameController OnHome"));
	}

	[Fact]
	public void ClickPlacesTheTargetAboveTheSurfaceHit()
	{
		Host.Fly(1);
		// A click at screen point (3, 4) puts the target at height 48 over the hit; a click at
		// (500, 0) hits nothing and prints nothing. Pointing setTargetOn at Arrow produces the
		// engine's no-receiver error for SetTarget.
		Assert.Contains("[moved] Target (3.0, 4.0, 48.0)", Host.Do("click 3 4"));
		Assert.Equal("", Host.Do("click 500 0"));
		Host.Get<PlaceTargetWithMouse>("Target").setTargetOn = GameObject.Find("Arrow");
		Assert.Contains("[error] SendMessage SetTarget has no receiver!", Host.Do("click 1 1"));
	}
}
