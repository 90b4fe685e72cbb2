/*
 * Wraps the SDK's shared rewarded video object behind a persistent singleton component. Awake
 * binds that object and subscribes the handlers once. requestInterstitial loads a video with the
 * rewarded ad unit ID when none is loaded, and the reward callback forwards to
 * S_Rewardedvideo.OnVideoReward. Closing a video clears isLoaded and loads the next one, while
 * Isloaded and showVideo go straight to the SDK object.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Admob Rewarded Video Ads operation
/// </summary>
public class S_AdmobRewardedVideo : MonoBehaviour
{

    public static S_AdmobRewardedVideo _instance = null;

    /// <summary>
    /// Keeps this component from adding its handlers a second time.
    /// </summary>
    private bool rewardBasedEventHandlersSet=false;
    private RewardBasedVideoAd rewardBasedVideo;

    private bool instantiated = false;

    /// <summary>
    /// Public; set by the load callback and cleared on failure or close; within this class only
    /// requestInterstitial reads it.
    /// </summary>
    public bool isLoaded = false;
    public S_AdmobRewardedVideo()
    {
       
    }

    void Start()
    {
    }


    public static S_AdmobRewardedVideo instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(S_AdmobRewardedVideo)) as S_AdmobRewardedVideo;
                if (_instance == null)
                {
                    GameObject go = new GameObject("S_AdmobRewardedVideo");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<S_AdmobRewardedVideo>();
                }
                else
                {
                    return _instance;
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Only the first component persists and gets initialised; duplicates destroy their GameObject,
    /// and initialisation runs once, on _instance.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this.gameObject.GetComponent<S_AdmobRewardedVideo>();
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }

        if (_instance.instantiated == false)
        {
            _instance.instantiateRewardedVideo();
        }
    }

    private void instantiateRewardedVideo()
    {
        string adUnitId = S_AdsSetting.GetRewardedVideoID();
        print("[AdmobInterstitial]-> instantiateInterstitital ()-ID:" + adUnitId);
        // RewardBasedVideoAd.Instance is the SDK's shared object, so no ad object is created per
        // component.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        instantiated = true;

        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedEventHandlersSet = true;
        }
    }

    /// <summary>
    /// Returns early if a video is loaded or initialisation has not happened. Otherwise it loads
    /// with the test-device request and the rewarded ad unit ID from S_AdsSetting.
    /// </summary>
    public void requestInterstitial()
    {
        if (isLoaded == true)
        {
            return;
        }
        if (!instantiated)
        {
            print("[AdmobInterstitial]-> requestInterstitial () - error not instansiated");
            return;
        }
        print("[AdmobInterstitial]-> requestInterstitial ()");
        AdRequest request = new AdRequest.Builder()
             .AddTestDevice("SIMULATOR")
        .AddKeyword("unity")

            .AddTestDevice("E253E27F4F7DA1193EB04F220963BB32")
                .AddTestDevice("0319dd8c5ce0e93faa1823cc5a1cd484")
                .AddTestDevice("792FDB972F4494A7236C8DDA18F72D96")
                .AddTestDevice("4C7416BBA4ED3228774921C106D6F3CB")
                .AddTestDevice("94EB31C78FE0629DCC809BEF68EC06DC")
                  .Build();                  // Load the rewarded video with the request.

        rewardBasedVideo.LoadAd(request, S_AdsSetting.GetRewardedVideoID());
    }

  
    /// <summary>
    /// Runs when the user earns the reward; the actual grant is left to
    /// S_Rewardedvideo.OnVideoReward, and the Reward argument is not read.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        print("User rewarded with: 10000");

        S_Rewardedvideo.OnVideoReward();
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        isLoaded = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs e)
    {
        isLoaded = false;
    }

    /// <summary>
    /// Clears isLoaded before requesting, so requestInterstitial does not return early and the next
    /// video starts loading.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {
        isLoaded = false;
        requestInterstitial();
    }

    void Update()
    {
    }

    public bool Isloaded()
    {
        return rewardBasedVideo.IsLoaded();
    }
    /// <summary>
    /// Shows without checking readiness; callers such as S_AdsOnClick.OnRewardedVideo check
    /// Isloaded first.
    /// </summary>
    public void showVideo()
    {
        rewardBasedVideo.Show();
    }
}
