// Stand-in for the Google Mobile Ads (AdMob) plug-in's API and its native client: no ad network
// here. BannerView and InterstitialAd drive StandInAdClient, which implements the plug-in's client
// interfaces in src/GoogleMobileAds/Common and logs what the player would see. A shown
// interstitial is closed by the player at once.
using System;
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new StandInAdClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }

		public void Show() { client.ShowBannerView(); }

		public void Hide() { client.HideBannerView(); }

		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new StandInAdClient();

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId)
		{
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }

		public bool IsLoaded() { return client.IsLoaded(); }

		public void Show()
		{
			client.ShowInterstitial();
			if (AdClosed != null)
				AdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { client.DestroyInterstitial(); }
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string unit;
		bool loaded;

		void Log(string what) { Debug.Log("AdMob: " + unit + " " + what); }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { unit = adUnitId; Log("banner at " + position); }

		public void CreateInterstitialAd(string adUnitId) { unit = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; Log("loaded"); }

		public bool IsLoaded() { return loaded; }

		public void ShowBannerView() { Log("shown"); }

		public void HideBannerView() { Log("hidden"); }

		public void DestroyBannerView() { Log("destroyed"); }

		public void ShowInterstitial() { Log("shown, closed by the player"); }

		public void DestroyInterstitial() { loaded = false; }
	}
}
