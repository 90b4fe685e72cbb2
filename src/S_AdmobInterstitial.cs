/*
 * Manages one persistent AdMob interstitial through a singleton component that creates the
 * InterstitialAd once, loads it on request and shows it when the SDK reports it ready. Awake or
 * the instance getter fixes the single instance, and Awake builds the ad and subscribes the
 * handlers. requestInterstitial loads only when the ad exists and isLoaded is false. Load
 * callbacks set isLoaded; closing or leaving the app clears it and immediately requests the next
 * ad.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Admob Interstitial Ads Opetation
/// </summary>
public class S_AdmobInterstitial : MonoBehaviour
{

    public static S_AdmobInterstitial _instance = null;

    private InterstitialAd interstitial;

    private bool instantiated = false;

    /// <summary>
    /// Set by HandleAdLoaded and cleared by failure, close or leave; it gates requestInterstitial,
    /// while show and IsInterstitialLoaded ask the SDK instead.
    /// </summary>
    private bool isLoaded = false;


    void Start()
    {
    }


    /// <summary>
    /// Reuses a component found in the scene or creates a persistent GameObject for one;
    /// AddComponent runs Awake, which creates the ad.
    /// </summary>
    public static S_AdmobInterstitial instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(S_AdmobInterstitial)) as S_AdmobInterstitial;
                if (_instance == null)
                {
                    GameObject go = new GameObject("S_AdmobInterstitial");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<S_AdmobInterstitial>();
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
    /// The first instance persists across scenes and later duplicates destroy their GameObject;
    /// creation runs on _instance, so it happens once even when a duplicate wakes.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this.gameObject.GetComponent<S_AdmobInterstitial>();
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
            _instance.instantiateInterstitital();
        }
    }

    private void instantiateInterstitital()
    {
        string adUnitId = S_AdsSetting.GetInterstitialID();
        print("[AdmobInterstitial]-> instantiateInterstitital ()-ID:" + adUnitId);
        interstitial = new InterstitialAd(adUnitId);

        instantiated = true;

        this.interstitial.OnAdLoaded += this.HandleAdLoaded;
        this.interstitial.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleAdOpened;
        this.interstitial.OnAdClosed += this.HandleAdClosing;
        // HandleAdClosing and HandleAdClosed both run on OnAdClosed; the second one starts the
        // next load.
        this.interstitial.OnAdClosed += this.HandleAdClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleAdLeftApplication;
    }

    /// <summary>
    /// Returns without loading if an ad is already loaded or the InterstitialAd was never created.
    /// Otherwise it builds a request with the keyword and test devices and starts the load.
    /// </summary>
    public void requestInterstitial()
    {
        if(isLoaded==true)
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
                  .Build();                  // Load the interstitial with the request.

        interstitial.LoadAd(request);
    }
    #region Interstitial callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("[AdmobInterstitial]->HandleAdLoaded event received.");
        isLoaded = true;
    }

    public void HandleAdFailedToLoad(object sender, EventArgs args)
    {
        print("[AdmobInterstitial]->HandleAdFailedToLoad event received.");
        // Handle the ad failed to load event.
        isLoaded = false;
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("[AdmobInterstitial]->HandleAdOpened event received.");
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
        print("[AdmobInterstitial]->HandleAdClosed event received.");
        // Handle the ad closed event.
        isLoaded = false;
        requestInterstitial();
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("[AdmobInterstitial]->HandleAdLeftApplication event received.");
        // Handle the ad left application event.
        isLoaded = false;
        requestInterstitial();
    }
    #endregion


    void Update()
    {

    }

    public bool IsInterstitialLoaded()
    {
        return interstitial.IsLoaded();
    }
    /// <summary>
    /// If the SDK has an ad, it is shown and requestInterstitial follows, which returns early while
    /// isLoaded is still true; the reload after viewing comes from HandleAdClosed. With no ad
    /// ready, a load starts and nothing is shown.
    /// </summary>
    public void show()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            requestInterstitial();
        }
        else
        {
            requestInterstitial();
        }
    }
}
