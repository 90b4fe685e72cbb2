/*
 * Displays a 280 by 250 native express ad in the top-right corner, requesting it when the
 * component starts.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class S_AdmobNativeAds : MonoBehaviour {

    NativeExpressAdView nativead;
    bool nativeLoad = false;
    void Start () {
        RequestNativeAd();
    }
    void Update () {

    }

    /// <summary>
    /// Each call destroys any existing view and creates and loads a new one, so nativeLoad reflects
    /// only the newest view once its callbacks arrive.
    /// </summary>
    private void RequestNativeAd()
    {
        print("....................");
        string AdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        if (nativead != null)
        {
            nativead.Destroy();
        }
        nativead = new NativeExpressAdView(AdUnitId, new GoogleMobileAds.Api.AdSize(280, 250), AdPosition.TopRight);
        nativead.LoadAd(new AdRequest.Builder().Build());
        nativead.OnAdFailedToLoad += HandleOnAdFailLoaded;

        nativead.OnAdLoaded += HandleOnLoaded;
    }
    void HandleOnAdFailLoaded(object obj, EventArgs args)
    {
        print("Native fail to load");
        nativeLoad = false;
    }
    void HandleOnLoaded(object obj, EventArgs args)
    { 
        print("Native successfuly loaded");
        nativeLoad = true;
    }
    /// <summary>
    /// Both branches end in RequestNativeAd, which replaces the view; Show is called only when the
    /// current view has reported a load.
    /// </summary>
    public void ShowNativeAd()
    {
        
        if (nativeLoad)
        {
            nativead.Show();
            RequestNativeAd();
        }
        else
        {
            RequestNativeAd();
        }
    }

    
   
}
