// The start: plays the Unity player's part for the game in src/. Scenes builds the scenes that the
// Unity editor would hold (objects, their components and fields; art left blank), and Commands hands
// on typed lines as a player's clicks, keys and physics events, a frame after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Program
{
	/// <summary>
	/// Scenes are registered before LoadFirst, which loads build index 0 and runs one frame; with
	/// no scenes, Load(0) only logs an error. The loop then takes one command per line until
	/// Application.Quit sets Engine.Quitting or the input ends.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadFirst();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}

public static class Commands
{
	// send OBJECT METHOD [VALUE] | trigger OBJECT OTHER | collide OBJECT | velocity OBJECT X Y Z |
	// key NAME | click X Y | wait SECONDS; lines starting with # are skipped.
	public static void Run(string line)
	{
		// Words are split on spaces with empty entries dropped, so extra spaces between words do
		// no harm; a blank line or a # line returns before any frame runs.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		GameObject target = null, other;
		// For the four commands that name an object, a name that no active object has is reported
		// by Find and the line is dropped with no frame. When the name is missing, target stays
		// null, no case guard matches and the line falls to default.
		if (w[0] is "send" or "trigger" or "collide" or "velocity" && w.Length > 1 && (target = Find(w[1])) is null)
			return;
		switch (w[0])
		{
			case "send" when w.Length > 2:
				// With three words no value is sent; a fourth word that parses as an int is sent
				// as that int; otherwise the remaining words go as one string joined by single
				// spaces, so "send X M 5" passes 5 and "send X M a b" passes "a b".
				target.SendMessage(w[2], w.Length == 3 ? null : int.TryParse(w[3], out int n) ? n : string.Join(" ", w.Skip(3)));
				break;
			case "trigger" when w.Length == 3:
				if ((other = Find(w[2])) is null)
					return;
				// Engine.Send, unlike SendMessage, reports nothing when no component has the
				// method; OTHER's collider is null when it has none.
				Engine.Send(target, "OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "collide" when w.Length == 2:
				// The Collision carries no data; only the call itself reaches the scripts.
				Engine.Send(target, "OnCollisionEnter", new Collision());
				break;
			case "velocity" when w.Length == 5:
				// Only the velocity field is set; nothing here moves the object by it.
				target.GetComponent<Rigidbody>().velocity = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				break;
			// The key counts only in the frame run at the end of this method: Update sees it, then
			// Frame clears it. A name that is not a KeyCode fails the guard and falls to default.
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Engine.HoldKey(key);
				break;
			case "click" when w.Length == 3:
				// As with a key, the click and its position count only in the frame run below.
				Engine.Click(Number(w[1]), Number(w[2]));
				break;
			case "wait" when w.Length == 2:
				// The frame that always follows the switch is subtracted, so the total is SECONDS
				// / Step frames: "wait 1" calls Run(0.9), which runs Math.Round(9) = 9 frames, and
				// one more makes ten frames of 0.1 s. Zero or a negative number still gives that
				// single frame.
				Engine.Run(Number(w[1]) - Engine.Step);
				break;
			default:
				// Wrong word counts land here too, and no frame is run.
				Engine.Say("unknown command: " + line);
				return;
		}
		// Each accepted command is followed by exactly one frame, so new scripts start and update,
		// due timers fire, and callbacks that an SDK queued on the frame before are run.
		Engine.Frame();
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads the same under any system locale; text that is not a
	/// number throws FormatException out of Run.
	/// </summary>
	static float Number(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

	static GameObject Find(string name)
	{
		// Only objects active in the hierarchy are found, so inactive dialogs and rings can't be
		// named until they are shown.
		var g = GameObject.Find(name);
		if (g is null)
			Engine.Say("unknown object: " + name);
		return g;
	}
}

public static class Scenes
{
	// Build order: 0 MainMenu, 1 LevelSelection, 2 GamePlay1, 3 GamePlay (the same flight level).
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelection);
		Engine.AddScene("GamePlay1", Flight);
		Engine.AddScene("GamePlay", Flight);
	}

	/// <summary>
	/// A clip carries only its name, which is what PlayOneShot prints.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// Components are added only after Obj returns, so an object built inactive gets Awake and
		// OnEnable on its components only when it is first shown, after their fields are set.
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	static GameObject Box(string name, GameObject parent, string tag, Vector3 position, bool active = true)
	{
		var g = Obj(name, parent, active, tag);
		g.transform.position = position;
		// A 1 x 1 x 1 box centred on position; Physics.Raycast can hit it only while the object is
		// active in the hierarchy.
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>
	/// The new object is active, so Awake and OnEnable run inside AddComponent, before the caller
	/// assigns the fields; Start, on the first frame, is the first call that sees them.
	/// </summary>
	static T ObjWith<T>(string name) where T : Component => Obj(name).AddComponent<T>();

	static Camera MainCamera()
	{
		// The tag lets Camera.main find it; from z -10 it faces the default forward +z, and the
		// AudioListener lets PlayOneShot be heard.
		var g = Obj("Main Camera", tag: "MainCamera");
		g.transform.position = new Vector3(0, 0, -10);
		g.AddComponent<AudioSource>();
		g.AddComponent<AudioListener>();
		return g.AddComponent<Camera>();
	}

	static void MainMenu()
	{
		MainCamera();
		Obj("Ads").AddComponent<S_AdsSetting>();
		// Built inactive, so its two ad components act only when Exit is shown or hidden.
		var exit = Obj("Exit", active: false);
		var onShow = exit.AddComponent<S_AdsOnEnable>();
		onShow.Select_Native = S_AdsOnEnable.AdmobNativSmall_Ads_Selection.Show;
		onShow.Select_Banner = S_AdsOnEnable.Banner_Ads_Selection.Show;
		var onHide = exit.AddComponent<S_AdsOnDisable>();
		onHide.Select_Native = S_AdsOnDisable.AdmobNativSmall_Ads_Selection.Hide;
		onHide.Select_Banner = S_AdsOnDisable.Banner_Ads_Selection.Hide;
		var menu = ObjWith<MainMenuControler>("MainMenuControler");
		menu.audio = Clip("click");
		menu.Exit = exit;
		menu.LoadingScreen = Obj("Loading", active: false);
		// Each of these types gets an active object of its own, named after the type.
		foreach (var kit in new[] { typeof(S_CustomeUI), typeof(S_AdsOnClick), typeof(S_Rewardedvideo), typeof(S_AdmobNativeAds) })
			Obj(kit.Name).AddComponent(kit);
	}

	static void LevelSelection()
	{
		MainCamera();
		var selection = ObjWith<LevelSelection>("LevelSelection");
		// Ten buttons, Level1 to Level10 at indices 0 to 9, each with an Image and a child named
		// Lock.
		selection.Level = Enumerable.Range(1, 10).Select(i =>
		{
			var button = Obj("Level" + i);
			button.AddComponent<Image>();
			Obj("Lock", button);
			return button;
		}).ToArray();
		selection.Loading = Obj("Loading", active: false);
		selection.buttonaudio = Clip("click");
	}

	static void Flight()
	{
		var camera = MainCamera();
		var plane = Obj("Plane");
		plane.AddComponent<Rigidbody>();
		plane.AddComponent<BoxCollider>();
		var control = plane.AddComponent<AeroplaneUserControl2Axis>();
		var wings = Obj("Wings", plane);
		wings.AddComponent<Rigidbody>().isKinematic = true;
		wings.AddComponent<BoxCollider>();
		var arrow = Obj("Arrow");

		// Rings per level: level 1 has 2 and level 5 has 9.
		int[] ringCounts = { 2, 4, 6, 8, 9 };
		var levels = new GameObject[5];
		var rings = new GameObject[5][];
		for (int i = 0; i < 5; i++)
		{
			var level = levels[i] = Obj("Level" + (i + 1), active: false);
			// Ring1 to RingN start inactive and tagged Arrow, with odd j at x -20, even j at x 20,
			// height 20 and z = 30j; the FinalRing sits 30 beyond the last ring. Level 1 gets
			// Ring1 (-20, 20, 30), Ring2 (20, 20, 60) and FinalRing (0, 20, 90).
			rings[i] = Enumerable.Range(1, ringCounts[i])
				.Select(j => Box("Ring" + j, level, "Arrow", new Vector3(j % 2 == 0 ? 20 : -20, 20, j * 30), false)).ToArray();
			Box("FinalRing", level, "FinalRing", new Vector3(0, 20, (ringCounts[i] + 1) * 30));
		}
		// A wide flat box across the view: a click at 10 5 gives a ray from (10, 5, -10) along +z,
		// which meets its near face at (10, 5, 49.5) unless an active box lies nearer, such as the
		// plane's at the origin.
		Box("Building", null, "Building", new Vector3(0, 0, 50)).GetComponent<BoxCollider>().size = new Vector3(200, 200, 1);
		Obj("Target").AddComponent<PlaceTargetWithMouse>();

		Text ringText = ObjWith<Text>("Rings"), timerText = ObjWith<Text>("Timer"), speedText = ObjWith<Text>("Speed");
		var healthBar = ObjWith<Image>("HealthBar");
		var powerButton = Obj("PowerButton");
		var flame = Obj("Flame", active: false);
		var dialogs = Obj("Dialogs");
		// Every dialog is an inactive child of Dialogs, so its components wake only when it is
		// shown.
		GameObject Dialog(string name) => Obj(name, dialogs, false);
		GameObject complete = Dialog("LevelComplete"), fail = Dialog("LevelFail"), pause = Dialog("Pause"),
			rateUs = Dialog("RateUs"), timesUp = Dialog("TimesUp");
		complete.AddComponent<LevelCompleteScript>().RateUsDialig = rateUs;
		complete.AddComponent<S_AdsOnEnable>().Select_Ad_Network = S_AdsOnEnable.Interstitial_Ads_Selection.Custome;
		fail.AddComponent<S_AdsOnEnable>().Select_Ad_Network = S_AdsOnEnable.Interstitial_Ads_Selection.admob_interstital;
		timesUp.AddComponent<S_AdsOnEnable>().Select_Ad_Network = S_AdsOnEnable.Interstitial_Ads_Selection.Chartboost;
		pause.AddComponent<S_AdsOnEnable>().Select_Ad_Network = S_AdsOnEnable.Interstitial_Ads_Selection.Unity_Ad;
		pause.AddComponent<S_AdsOnDisable>().Select_Ad_Network = S_AdsOnDisable.Interstitial_Ads_Selection.Applovin_Interstital;
		var loading = Obj("Loading", active: false);

		var dialogBox = ObjWith<DialogBoxController>("DialogBoxController");
		dialogBox.LevelComplete = complete;
		dialogBox.LevelFailed = fail;
		dialogBox.PausedDialogBox = pause;
		dialogBox.MainCam = camera;
		dialogBox.RateUsDialig = rateUs;
		dialogBox.audio = Clip("click");
		dialogBox.CrashSound = Clip("crash");
		dialogBox.Loading = loading;

		var timer = ObjWith<TimeCounter>("TimeCounter");
		timer.TimerText = timerText;
		timer.TimesUpDialog = timesUp;

		var logics = ObjWith<GameLogics>("GameLogics");
		logics.DBC = dialogBox;
		// Levels[i] is the container whose rings are in Level(i + 1), in the same order.
		logics.Levels = levels;
		(logics.Level1, logics.Level2, logics.Level3, logics.Level4, logics.Level5) = (rings[0], rings[1], rings[2], rings[3], rings[4]);
		logics.Arrow = arrow;
		logics.PowerButton = powerButton;
		logics.Tm = timer;
		logics.Rings = ringText;

		var controller = ObjWith<GameController>("GameController");
		controller.Dialogs = dialogs;
		controller.LoadingImage = loading;
		controller.Buttonaudio = Clip("click");
		controller.HealthBar = healthBar;

		var checkPoints = plane.AddComponent<CheckPointsCheck>();
		checkPoints.audio = Clip("checkpoint");
		checkPoints.GmLogics = logics;
		var busControls = plane.AddComponent<BusControls>();
		busControls.GmLogics = logics;
		busControls.DBC = dialogBox;
		busControls.Speed = speedText;
		// The same Image that GameController.HealthBar holds.
		plane.AddComponent<HealthController>().HealthBar = healthBar;
		// The wings share the plane's control and the power button and flame objects.
		var crash = wings.AddComponent<wingsCheckCollision>();
		crash.airBrakes = control;
		crash.PowerButton = powerButton;
		crash.Flame = flame;
	}
}
