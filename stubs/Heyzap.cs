// Stand-in for the Heyzap ad mediation SDK (Heyzap): no ad network is reached; each fetch or show
// logs one line and shows nothing.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) => Console.WriteLine("Heyzap: started for " + publisherId);
		public static void ShowMediationTestSuite() => Console.WriteLine("Heyzap: mediation test suite shown");
	}

	public static class HZInterstitialAd
	{
		public static void Fetch() => Console.WriteLine("Heyzap: interstitial fetched");
		public static void Show() => Console.WriteLine("Heyzap: interstitial shown");
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch() => Console.WriteLine("Heyzap: rewarded video fetched");
		public static void Show() => Console.WriteLine("Heyzap: rewarded video shown");
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) => Console.WriteLine("Heyzap: banner shown at " + options.Position);
		public static void Hide() => Console.WriteLine("Heyzap: banner hidden");
	}
}
