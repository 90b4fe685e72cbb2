// Drives the example's own scenes and commands from a clean engine, and reads the printed screen.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	static StringWriter screen;
	static int seen;

	// Loads MainMenu, lets setUp change the built scene before its first frame, and runs that frame.
	public static string Start(Action setUp = null)
	{
		Engine.Reset();
		Engine.ResetStatics(typeof(GameLogics).Assembly);
		Engine.Out = screen = new StringWriter();
		Scenes.Register();
		SceneManager.LoadScene(0);
		Engine.LoadPending();
		setUp?.Invoke();
		Engine.Frame();
		seen = screen.GetStringBuilder().Length;
		return screen.ToString();
	}

	// From the menu through the level selection into a flight level, with that level unlocked.
	public static string Fly(int level, Action setUp = null)
	{
		Start(setUp);
		PlayerPrefs.SetInt("UnlockLevels", level);
		Do("wait 0.2", "send S_CustomeUI CallScene");
		return Do("send LevelSelection OnLevelSelect " + level);
	}

	// What the screen showed since the last look, these commands' frames included.
	public static string Do(params string[] commands)
	{
		foreach (var command in commands)
			Commands.Run(command);
		int from = seen;
		seen = screen.GetStringBuilder().Length;
		return screen.ToString().Substring(from);
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static bool Shown(string name) => GameObject.Find(name) != null;

	// Sets a serialized field, as the editor does.
	public static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
