/*
 * Loads one AdMob interstitial when the object starts and keeps a static instance that survives
 * scene loads. The ad is shown either at once or, if a show was asked for before loading finished,
 * by the OnAdLoaded handler. ShowInterstitial sets that pending request and HideInterstitial
 * clears it. A failed load only clears the loading flag, so LoadAdmobIntertitialAd can be called
 * again.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobCustom : MonoBehaviour
{

	private InterstitialAd admobInterstitial;
	public  static AdMobCustom instance;

	private string admobInterstitialIDs = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	[HideInInspector]public bool showAdmobInterstitial = false;
	bool loadAndShowAdmobInsterstitial;
	bool admobInterstitialLoaded;
	private bool admobInterstitialLoading  = false;

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	void Start(){
		LoadAdmobIntertitialAd ();
	}


	public void LoadAdmobIntertitialAd(){
		// While a request is in flight, a second call returns here instead of replacing the ad
		// object and its handlers.
		if (admobInterstitialLoading) {
			return;
		}
		
		admobInterstitialLoading = true;

		admobInterstitial = new InterstitialAd(admobInterstitialIDs);

		AdRequest request = new AdRequest.Builder().Build();

		admobInterstitial.LoadAd (request);

		admobInterstitial.OnAdLoaded += (sender , args) => {
			admobInterstitialLoading = false;
		
			if(showAdmobInterstitial == true)
			{
				showAdmobInterstitial = false;
				admobInterstitialLoaded = false;
				admobInterstitial.Show();
			}
			else
			{
				admobInterstitialLoaded = true;
			}
		};

		admobInterstitial.OnAdFailedToLoad += (sender , args) => {
			admobInterstitialLoading = false;
		};
	}


	public void ShowInterstitial(){
		if(admobInterstitialLoaded == true)
		{
			showAdmobInterstitial = false;
			admobInterstitialLoaded = false;
			admobInterstitial.Show() ;
		}else
		{
			// No ad is ready, so the request is remembered for the OnAdLoaded handler; this does
			// not start a new load.
			showAdmobInterstitial = true;
		}	
	}


	public void HideInterstitial(){
		showAdmobInterstitial = false;
	}
}
