/*
 * Wraps Unity Ads behind a persistent, lazily created singleton. It initialises with the id from
 * S_AdsSetting, checks for and shows plain ads, and shows the rewarded placement. The rewarded
 * callback calls S_Rewardedvideo.OnVideoReward only when the video finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class S_UnityAds : MonoBehaviour
{
	public static S_UnityAds _instance = null;
	/// <summary>
	/// The instance is found or created on demand, and the Awake check below keeps only one live
	/// instance.
	/// </summary>
	public static	S_UnityAds instance{ 
		get{ 
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(S_UnityAds)) as S_UnityAds;
				if (_instance == null) {
					GameObject go = new GameObject ("S_UnityAds");
					DontDestroyOnLoad (go);
					_instance = go.AddComponent<S_UnityAds> ();
				}
			}
			return _instance;
		} 
	}
	private bool instantiated;
	void Awake()
	{
		if (_instance == null) {
			_instance = gameObject.GetComponent<S_UnityAds> (); 
			print ("........."+_instance);
			DontDestroyOnLoad (this);
		} else {
			if (this != _instance) {
				Destroy (gameObject);
			}
		}
	}

	public void instantiatUnityAd()
	{
		if (instantiated)
			return;
		print ("..............,,,,,,,,,,,,,,");
		Advertisement.Initialize (S_AdsSetting.GetUnityID ());
	}
	public void ShowUnityAd()
	{
		Advertisement.Show();
	}

	/// <summary>
	/// Returns false without showing anything when the placement is not ready, which lets
	/// S_Rewardedvideo fall back to AdMob.
	/// </summary>
	public bool ShowRewardedAd()
	{
		if (Advertisement.IsReady ("rewardedVideo"))
		{
			var options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show ("rewardedVideo", options);
			return true;
		} 
		return false;
	}
	/// <summary>
	/// Skipped and failed results only write a log message and never reach the reward call.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			S_Rewardedvideo.OnVideoReward ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// IsReady with no placement checks the default placement, which is the same one ShowUnityAd
	/// shows.
	/// </summary>
	public bool IsUnityAd_available()
	{
		if (Advertisement.IsReady ()) {
			return true;
		}
		return false;
	}

	void Start ()
	{

	}
	void Update ()
	{

	}
}
