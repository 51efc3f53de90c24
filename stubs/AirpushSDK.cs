// Stand-in for the Airpush ad SDK (AirpushSDK): no ad network is reached. Showing logs one line; the
// host raises the listener's callbacks, as the phone's SDK would when an ad starts, closes or fails.
using System;
using UnityEngine;

namespace AirpushSDK
{
	public class AdListenerManager : MonoBehaviour
	{
		public event Action OnAdStarted;
		public event Action OnAdDestroyed;
		public event Action OnErrorOccurred;

		/// <summary>Not in the SDK: the host's signals of what the ad did.</summary>
		public void RaiseAdStarted() => OnAdStarted?.Invoke();
		public void RaiseAdDestroyed() => OnAdDestroyed?.Invoke();
		public void RaiseErrorOccurred() => OnErrorOccurred?.Invoke();
	}

	public class CallAdManager : MonoBehaviour
	{
		public void call_ShowCachedAd() => Console.WriteLine("Airpush: cached ad shown");
	}
}
