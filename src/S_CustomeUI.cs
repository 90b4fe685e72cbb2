/*
 * Button handlers that load scene index 1, open the store page for the configured bundle id, open
 * the more-apps link, or open any given URL. The links come from S_AdsSetting's getters.
 */
using UnityEngine;

public class S_CustomeUI : MonoBehaviour
{

	void Start ()
	{

	
	}
	void Update ()
	{

	}
	public void CallScene()
	{
		Application.LoadLevel (1);
	}
	public void OnRateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+S_AdsSetting.GetBundleId());
	}

	public void OnMoreApps()
	{
		Application.OpenURL(S_AdsSetting.GetMoreAppsLink());
	}
	public void OpenURL(string url)
	{
		Application.OpenURL(url);
	}
}
