/*
 * Tracks in a static flag whether an AppLovin interstitial is ready, by matching AppLovin event
 * strings. When an interstitial is hidden, it clears the flag and preloads the next one.
 */
using UnityEngine;

public class S_Applovin : MonoBehaviour
{

	public static bool InterstialLoaded;
	void Start () {
	
	}
	void Update () {
	
	}
	private void onAppLovinEventReceived (string ev)
	{
		print(ev+"...");
		// These checks use Contains and are tested in order, so the first substring that matches
		// decides the branch.
		if (ev.Contains ("DISPLAYEDINTER"))
		{
		} 
		else if (ev.Contains ("HIDDENINTER"))
		{
			InterstialLoaded = false;
			AppLovin.PreloadInterstitial ();
		} 
		else if (ev.Contains ("LOADEDINTER"))
		{
			InterstialLoaded = true;
		} 
		else if (string.Equals (ev, "LOADINTERFAILED"))
		{
			InterstialLoaded = false;
		}
	}
}
