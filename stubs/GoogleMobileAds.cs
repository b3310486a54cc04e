// Stand-in for the AdMob service, which can't be had here: a banner shows and hides by writing so;
// an interstitial is loaded after LoadAd and used up by Show until it is loaded again.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { }

		public void Show () { Console.WriteLine("AdMob banner " + adUnitId + " shown"); }

		public void Hide () { Console.WriteLine("AdMob banner " + adUnitId + " hidden"); }
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;
		private bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = true; }

		public bool IsLoaded () { return loaded; }

		public void Show () {
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AdMob interstitial " + adUnitId + " played");
		}
	}
}
