// Stand-in for the AppLovin SDK's Unity class: no network. Its events reach the listener object as
// SendMessage("onAppLovinEventReceived", text) on a later frame.
using UnityEngine;

public static class AppLovin
{
	static string listener, sdkKey;
	static bool initialized, loaded;

	public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;
	public static void SetSdkKey(string key) => sdkKey = key;
	public static void InitializeSdk() => initialized = true;

	public static void PreloadInterstitial()
	{
		bool ok = initialized && !string.IsNullOrEmpty(sdkKey);
		Engine.Later(() => loaded = ok);
		Send(ok ? "LOADEDINTER" : "LOADINTERFAILED");
	}

	public static void ShowInterstitial()
	{
		if (!loaded)
			return;
		loaded = false;
		Engine.Say("[applovin] interstitial shown");
		Send("DISPLAYEDINTER");
		Send("HIDDENINTER");
	}

	static void Send(string ev) => Engine.Later(() => GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev));
}
