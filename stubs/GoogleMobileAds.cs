// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network. An ad loads on a later
// frame when its ad unit id is not empty, else it fails; showing one prints it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		readonly List<string> testDevices = new List<string>(), keywords = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public AdRequest Build() => request;
		}
	}

	public class AdSize
	{
		public readonly int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static AdSize Banner => new AdSize(320, 50);
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class Reward : EventArgs { }

	// What the ad formats share: loading by ad unit id and their events. A full-screen ad is used up
	// when shown; the player then closes it.
	public abstract class Ad
	{
		readonly string kind;
		readonly bool fullScreen;
		protected string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdOpening, OnAdClosed, OnAdLeavingApplication;

		protected Ad(string kind, string adUnitId, bool fullScreen)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
			this.fullScreen = fullScreen;
		}

		public void LoadAd(AdRequest request) => Engine.Later(() =>
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			(loaded ? OnAdLoaded : OnAdFailedToLoad)?.Invoke(this, EventArgs.Empty);
		});

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (fullScreen && !loaded)
				return;
			Engine.Say("[admob] " + kind + " shown");
			if (!fullScreen)
				return;
			loaded = false;
			Engine.Later(() =>
			{
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				Opened();
				Engine.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
			});
		}

		protected virtual void Opened() { }
		protected void Hidden() => Engine.Say("[admob] " + kind + " hidden");
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId, false) { }
		public void Hide() => Hidden();
	}

	// Like the SDK's, a native view shows itself once its ad has loaded; destroying it takes it off the screen.
	public class NativeExpressAdView : Ad
	{
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("native", adUnitId, false) => OnAdLoaded += (sender, args) => Show();
		public void Hide() => Hidden();
		public void Destroy() => Engine.Say("[admob] native destroyed");
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("interstitial", adUnitId, true) { }
	}

	public class RewardBasedVideoAd : Ad
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();
		public event EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd() : base("rewarded video", null, true) { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			LoadAd(request);
		}

		protected override void Opened() => OnAdRewarded?.Invoke(this, new Reward());
	}
}
