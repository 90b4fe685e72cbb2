/*
 * Handles one persistent 280 by 100 native express ad in the bottom-right corner through a
 * singleton component. Awake or the instance getter fixes the single instance, and Awake creates
 * the view and subscribes the handlers. requestInterstitial loads an ad only when the view exists
 * and none is loaded. Callbacks keep isLoaded current; show either displays the loaded view or
 * starts a load, and hide only hides it.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Admob Native Ads Operation
/// </summary>
public class S_AdmobNativeSmall : MonoBehaviour
{

    public static S_AdmobNativeSmall _instance = null;

    private NativeExpressAdView nativeAd;

    private bool instantiated = false;

    /// <summary>
    /// Set by HandleAdLoaded and cleared by failure, close or leave; show and requestInterstitial
    /// both depend on it.
    /// </summary>
    private bool isLoaded = false;


    void Start()
    {
    }


    /// <summary>
    /// Finds an existing component or builds a persistent GameObject with one; Awake, run by
    /// AddComponent, then creates the view.
    /// </summary>
    public static S_AdmobNativeSmall instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(S_AdmobNativeSmall)) as S_AdmobNativeSmall;
                if (_instance == null)
                {
                    GameObject go = new GameObject("S_AdmobNativeSmall");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<S_AdmobNativeSmall>();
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
    /// The first instance survives scene loads and duplicates destroy their GameObject; the
    /// instantiated check targets _instance, so the view is created once.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this.gameObject.GetComponent<S_AdmobNativeSmall>();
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
            _instance.instantiateNativeAd();
        }
    }

    private void instantiateNativeAd()
    {
        string adUnitId = S_AdsSetting.GetNativeSmallID();
        print("[S_AdmobNativeSmall]-> instantiateInterstitital ()-ID:" + adUnitId);
        nativeAd = new NativeExpressAdView(adUnitId, new GoogleMobileAds.Api.AdSize(280, 100), AdPosition.BottomRight);

        instantiated = true;

        this.nativeAd.OnAdLoaded += this.HandleAdLoaded;
        this.nativeAd.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.nativeAd.OnAdOpening += this.HandleAdOpened;
        // Two handlers share OnAdClosed, so a close resets isLoaded and then requests a fresh ad.
        this.nativeAd.OnAdClosed += this.HandleAdClosing;
        this.nativeAd.OnAdClosed += this.HandleAdClosed;
        this.nativeAd.OnAdLeavingApplication += this.HandleAdLeftApplication;
    }

    /// <summary>
    /// Skips the load when an ad is already loaded or the view is missing; otherwise it loads with
    /// a plain request that has no test devices or keywords.
    /// </summary>
    public void requestInterstitial()
    {
        if(isLoaded==true)
        {
            return;
        }
        if (!instantiated)
        {
            print("[S_AdmobNativeSmall]-> requestInterstitial () - error not instansiated");
            return;
        }
        print("[S_AdmobNativeSmall]-> requestInterstitial ()");
        AdRequest request = new AdRequest.Builder()
             
                  .Build();                  // Load the native ad with the request.

        nativeAd.LoadAd(request);
    }
    #region Native ad callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("[S_AdmobNativeSmall]->HandleAdLoaded event received.");
        isLoaded = true;
    }

    public void HandleAdFailedToLoad(object sender, EventArgs args)
    {
        print("[S_AdmobNativeSmall]->HandleAdFailedToLoad event received.");
        // Handle the ad failed to load event.
        isLoaded = false;
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("[S_AdmobNativeSmall]->HandleAdOpened event received.");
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
        print("[S_AdmobNativeSmall]->HandleAdClosed event received.");
        // Handle the ad closed event.
        isLoaded = false;
        requestInterstitial();
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("[S_AdmobNativeSmall]->HandleAdLeftApplication event received.");
        // Handle the ad left application event.
        isLoaded = false;
        requestInterstitial();
    }
    #endregion


    void Update()
    {

    }

    /// <summary>
    /// Hiding keeps isLoaded true, so the next show displays the view again without reloading.
    /// </summary>
    public void hide()
    {
        nativeAd.Hide();
    }
    /// <summary>
    /// Unlike the banner, nothing is requested after a successful Show. A new load happens only
    /// after a close or leave, or on a show call made while isLoaded is false.
    /// </summary>
    public void show()
    {
        if (isLoaded)
        {
            nativeAd.Show();
        }
        else
        {
            requestInterstitial();
        }
    }
}
