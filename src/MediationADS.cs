/*
 * Starts the Heyzap SDK and configures the shared AdsManager once, in Awake, then offers public
 * methods that show or hide each kind of ad on demand. Heyzap interstitial and rewarded ads are
 * fetched up front so that InterstitialAD and mediationRewardedVideoAD can show them later. AdMob,
 * Chartboost, Leadbolt, Heyzap and Unity ads are handed to AdsManager.SharedObject().
 */
using UnityEngine;
using Heyzap;
public class MediationADS : MonoBehaviour {


	AdsManager manager;
	void Awake(){



		// Heyzap is started before any HZ fetch or show call below.
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		manager = AdsManager.SharedObject();
		manager.DisableLogger ();
		// The manager's IDs and keys are assigned before InitAppLovin and Initialize run.
		manager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
		manager.showBannerAtTop = true;
		manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		manager.UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";
		manager.AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";
		manager.InitAppLovin(manager.AppLovin_sdk_Key);
		manager.LoadAppLovin ();
		manager.LoadApLovinRewardedVideo ();
		manager.Initialize ();
		HZInterstitialAd.Fetch();
		HZIncentivizedAd.Fetch ();
		manager.ShowBanner ();
	}
	void Update () {
	
	}
	public void MediationAD(){
		HeyzapAds.ShowMediationTestSuite();
	}
	public void InterstitialAD(){
		HZInterstitialAd.Show ();
	}
	public void mediationRewardedVideoAD(){
		HZIncentivizedAd.Show ();
	}
	public void Mediationbanner(){
		// Puts the Heyzap banner at the top, like showBannerAtTop does for the manager's banner.
		HZBannerShowOptions options = new HZBannerShowOptions();
		options.Position = "top";
	
		HZBannerAd.ShowWithOptions(options);
	
	}
	
	public void HideMediationbanner(){
	
		HZBannerAd.Hide();
	
	}

	public void virtualSkyAdsFtn(){
		// Replaces the current scene with adScene.
		Application.LoadLevel ("adScene");		
	}
	public void AdmobInterstital(){

		AdsManager.SharedObject ().ShowAdmobInterstitial ();
	}
	public void HideAdmobInterstitial(){

		AdsManager.SharedObject ().HideAdmobInterstitial ();
	}

	public void Admobbanner(){
		
		AdsManager.SharedObject().ShowBanner();
	}
	public void HideAdmobbanner(){

		AdsManager.SharedObject().HideBanner();

	}

	public void ChartboostInterstital(){
		AdsManager.SharedObject().ShowChartboostInterstitial();

	}
	public void LeadboltInterstital(){
		AdsManager.SharedObject().ShowLeadboltInterstitial();
	}
	public void HeyzapInterstital(){
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}
	public void unityAd(){
		AdsManager.SharedObject ().ShowUnityADS ();
	}

}
