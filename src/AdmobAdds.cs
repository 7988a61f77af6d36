using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Loads the game's interstitial ad and shows it once loaded; every script asks for one through
/// Load_Interstitial.
/// </summary>
public class AdmobAdds : MonoBehaviour {
	// AdMob's published sample interstitial unit stands in for the game's own id, which these files lack.
	public static string InterstitialUnitId = "ca-app-pub-3940256099942544/1033173712";
	static IGoogleMobileAdsInterstitialClient interstitial;

	public static void Load_Interstitial(){
		if(interstitial == null){
			interstitial = new InterstitialClient();
			interstitial.CreateInterstitialAd(InterstitialUnitId);
		}
		interstitial.LoadAd(new AdRequest.Builder().Build());
		if(interstitial.IsLoaded()){
			interstitial.ShowInterstitial();
		}
	}
}
