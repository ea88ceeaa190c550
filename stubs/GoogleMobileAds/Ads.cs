// Stand-in for the Google Mobile Ads SDK, not the SDK: no ad is served. An interstitial loads at once and,
// shown, prints a line; the other types are bare, for the API's interfaces in src/GoogleMobileAds.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;
		private bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Show () { Console.WriteLine ("an interstitial ad shows: " + adUnitId); }
	}

	public class AdSize
	{
	}

	public enum AdPosition
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
