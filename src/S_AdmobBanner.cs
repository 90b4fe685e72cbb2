/*
 * Maintains one AdMob banner that persists across scenes. A singleton component builds a top-left
 * BannerView once and records through SDK callbacks whether an ad is loaded. Awake or the instance
 * getter fixes the single instance, and Awake then creates the view. requestInterstitial loads an
 * ad only when the view exists and nothing is loaded yet, and show reads isLoaded to choose
 * between displaying the banner and starting a load.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Admob Banner Ads Opetation
/// </summary>
public class S_AdmobBanner : MonoBehaviour
{

    /// <summary>
    /// Singleton reference, set by Awake or by the instance getter; Awake compares against it to
    /// drop duplicates.
    /// </summary>
    public static S_AdmobBanner _instance = null;

    private BannerView banner;

    private bool instantiated = false;

    /// <summary>
    /// True from a successful load until a failure, close or leave; while it is true,
    /// requestInterstitial sends no new request.
    /// </summary>
    private bool isLoaded = false;


    void Start()
    {
       
    }


    /// <summary>
    /// Reuses a component found in the scene or creates a persistent GameObject for one;
    /// AddComponent runs Awake, which builds the view.
    /// </summary>
    public static S_AdmobBanner instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(S_AdmobBanner)) as S_AdmobBanner;
                if (_instance == null)
                {
                    GameObject go = new GameObject("S_AdmobBanner");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<S_AdmobBanner>();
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
    /// The first component becomes the singleton and survives scene loads, while later copies
    /// destroy their GameObject. The instantiated check uses _instance, so the surviving singleton
    /// gets its view exactly once.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this.gameObject.GetComponent<S_AdmobBanner>();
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
            _instance.instantiateBanner();
        }
    }

    private void instantiateBanner()
    {
        string adUnitId = S_AdsSetting.GetBannerID();
        banner = new BannerView(adUnitId, AdSize.Banner, AdPosition.TopLeft);
        instantiated = true;
        this.banner.OnAdLoaded += this.HandleAdLoaded;
        this.banner.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.banner.OnAdOpening += this.HandleAdOpened;
        // HandleAdClosing and HandleAdClosed are both attached to OnAdClosed, so a close clears
        // isLoaded and then starts a new load.
        this.banner.OnAdClosed += this.HandleAdClosing;
        this.banner.OnAdClosed += this.HandleAdClosed;
        this.banner.OnAdLeavingApplication += this.HandleAdLeftApplication;
    }

    /// <summary>
    /// Loads an ad into the banner view; isLoaded is set later by the callbacks, not here.
    /// </summary>
    public void requestInterstitial()
    {
        if (isLoaded == true)
        {
            return;
        } 
        if (!instantiated)
        {
            print("[Admobbanner]-> requestbanner() - error not instansiated");
            return;
        }
        print("[Admobanner]-> requestbanner ()");
        AdRequest request = new AdRequest.Builder()
             .AddTestDevice("SIMULATOR")
             .AddTestDevice("E253E27F4F7DA1193EB04F220963BB32")
             .AddTestDevice("470a51114f47c798dd7c7c6ace55fb79")
             .Build();                  // Load the banner with the request.
        banner.LoadAd(request);
    }
    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("[Admobbanner]->HandleAdLoaded event received.");
        isLoaded = true;
    }

    public void HandleAdFailedToLoad(object sender, EventArgs args)
    {
        print("[Admobbanner]->HandleAdFailedToLoad event received.");
        // Handle the ad failed to load event.
        isLoaded = false;
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("[Admobbanner]->HandleAdOpened event received.");
        // Handle the ad opened event.
    }
    public void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received.");
        // Handle the ad closing event.
        isLoaded = false;
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("[Admobbanner]->HandleAdClosed event received.");
        // Handle the ad closed event.
        isLoaded = false;
        requestInterstitial();
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("[Admobbanner]->HandleAdLeftApplication event received.");
        // Handle the ad left application event.
        isLoaded = false;
        requestInterstitial();
    }
    #endregion


    void Update()
    {

    }

    public void show()
    {
        // After Show, the requestInterstitial call returns at once because isLoaded is still true.
        // With nothing loaded it starts a load instead, so the banner appears only on a call made
        // after HandleAdLoaded has run.
        if (isLoaded)
        {
            banner.Show();
            requestInterstitial();
        }
        else
        {
            requestInterstitial();
        }
    }
    /// <summary>
    /// Leaves isLoaded untouched, so a later show displays the same ad again straight away.
    /// </summary>
    public void Hide()
    {
        banner.Hide();
    }
}
