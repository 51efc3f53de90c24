// Stand-in for the AdsManager ad mediation plug-in: no ad network is reached. It keeps the ids it is
// given; each set-up, load, show or hide logs one line and shows nothing.
using System;

public class AdsManager
{
	static AdsManager shared;
	public string admobBannerID, admobIntertitialID, UnityAdsId, AppLovin_sdk_Key;
	public bool showBannerAtTop;

	public static AdsManager SharedObject() => shared ?? (shared = new AdsManager());

	static void Log(string what) => Console.WriteLine("AdsManager: " + what);
	public void DisableLogger() => Log("logger off");
	public void InitAppLovin(string sdkKey) => Log("AppLovin set up with " + sdkKey);
	public void LoadAppLovin() => Log("AppLovin interstitial loading");
	public void LoadApLovinRewardedVideo() => Log("AppLovin rewarded video loading");
	public void Initialize() => Log("set up");
	public void ShowBanner() => Log("banner shown" + (showBannerAtTop ? " at top" : ""));
	public void HideBanner() => Log("banner hidden");
	public void ShowAdmobInterstitial() => Log("AdMob interstitial shown");
	public void HideAdmobInterstitial() => Log("AdMob interstitial hidden");
	public void ShowChartboostInterstitial() => Log("Chartboost interstitial shown");
	public void ShowLeadboltInterstitial() => Log("Leadbolt interstitial shown");
	public void ShowHeyzapInterstitial() => Log("Heyzap interstitial shown");
	public void ShowUnityADS() => Log("Unity Ads video shown");
	public void showunityOrApplovin() => Log("Unity Ads or AppLovin ad shown");
}
