// Stand-in of the mobile ads plug-in's API (namespace GoogleMobileAds.Api): no network; a load succeeds at
// once and raises OnAdLoaded, IsLoaded tells it, Show prints that the ad is shown and raises OnAdOpening.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly Dictionary<string, string> Extras = new();

		public class Builder
		{
			readonly AdRequest request = new();

			public Builder AddExtra(string key, string value)
			{
				request.Extras[key] = value;
				return this;
			}

			public AdRequest Build() => request;
		}
	}

	public class AdSize { public static readonly AdSize SmartBanner = new(); }

	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>
	/// What the banner, the interstitial and the rewarded video share here.
	/// </summary>
	public abstract class AdBase
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected string adUnitId;
		bool loaded;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Destroy() => loaded = false;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Print($"ad shown: {GetType().Name} {adUnitId}");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdBase
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
	}

	public class InterstitialAd : AdBase
	{
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
	}

	public class RewardBasedVideoAd : AdBase
	{
		public static RewardBasedVideoAd Instance { get; } = new();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			LoadAd(request);
		}
	}
}
