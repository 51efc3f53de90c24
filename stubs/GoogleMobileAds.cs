// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network is reached. Loading and
// showing log one line; the host finishes pending loads with InterstitialAd.FinishLoading, as the
// phone's SDK would when an ad arrives or fails to.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		static readonly List<InterstitialAd> loading = new List<InterstitialAd>();
		readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("AdMob: loading interstitial " + adUnitId);
			loading.Add(this);
		}

		public void Show() => Console.WriteLine("AdMob: interstitial shown");

		/// <summary>Not in the SDK: the host's signal that every requested ad has arrived, or failed.</summary>
		public static void FinishLoading(bool failed = false)
		{
			foreach (InterstitialAd ad in loading.ToArray())
			{
				loading.Remove(ad);
				(failed ? ad.OnAdFailedToLoad : ad.OnAdLoaded)?.Invoke(ad, EventArgs.Empty);
			}
		}
	}
}
