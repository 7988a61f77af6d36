// Stand-in for Google's AdMob plugin: the request types that the client interfaces name, and an
// interstitial client with no ad network behind it.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}
}

namespace GoogleMobileAds.Common
{
	/// <summary>Loading records the request and counts the ad as loaded; showing prints the unit's interstitial.</summary>
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		AdRequest request;

		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request) => this.request = request;

		public bool IsLoaded() => request != null;

		public void ShowInterstitial()
		{
			Console.WriteLine("ad: interstitial " + adUnitId + " shown");
			request = null;
		}

		public void DestroyInterstitial() => request = null;
	}
}
