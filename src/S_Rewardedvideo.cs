/*
 * Shows a rewarded video, trying Unity Ads first and falling back to the AdMob rewarded video when
 * Unity has none ready.
 */
using UnityEngine;

public class S_Rewardedvideo : MonoBehaviour
{
	
	public int TimesToWatchVideo;

	void Start ()
	{
	}
	void Update ()
	{
		
	}

	public static void OnVideoReward()
	{
	}

	public void ShowRewardedVideo()
	{
		if(S_UnityAds.instance.ShowRewardedAd())
		{
			
		}else
		{
			S_AdmobRewardedVideo.instance.showVideo();
		}
	}
}
