/*
 * Contract for an interstitial ad backend: create it, load a request, check readiness, show it,
 * destroy it.
 */
namespace GoogleMobileAds.Common
{
	using UnityEngine;
	using GoogleMobileAds.Api;

	internal interface IGoogleMobileAdsInterstitialClient
		{
			void CreateInterstitialAd(string adUnitId);
			
			void LoadAd(AdRequest request);

			bool IsLoaded();
			
			void ShowInterstitial();
			
			void DestroyInterstitial();
		}
}
