/*
 * Passes the AdInterface calls to one AdMob banner and one interstitial: Init creates both,
 * PreloadAd requests their first ads, and the Show and Hide calls forward to them. Init must come
 * first, since the other methods use the fields it sets; the interstitial counts as available once
 * loaded, and the banner as soon as it exists.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Bridges AdMob to the AdMiddleman: a bottom banner and interstitials.
/// </summary>
public class AdsAdmob : Singleton<AdsAdmob>, AdInterface
{

	private const string bannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
	private const string interstitialID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private BannerView banner;
	private InterstitialAd interstitial;

	public void Init(AdMiddleman middleman)
	{
		Debug.Log ("AdMob Init");
		banner = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
		interstitial = new InterstitialAd(interstitialID);
	}

	public bool ShowAdInterstatial () {
		Debug.Log ("AdMob ShowAdInterstatial called");
		interstitial.Show();
		// An interstitial plays once, so the next one is requested at once.
		interstitial.LoadAd(new AdRequest.Builder().Build());
		// True is returned whether or not an ad was loaded.
		return true;
	}

	public bool ShowAdBanner () {
		banner.Show();
		return true;
	}

	public bool HideBannerAd () {
		banner.Hide();
		return true;
	}

	public void PreloadAd () {
		banner.LoadAd(new AdRequest.Builder().Build());
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public bool AdAvailableInterstatial () {
		Debug.Log ("Is AdMob available? "+interstitial.IsLoaded());
		return interstitial.IsLoaded();
	}

	public bool AdAvailableBanner () {
		return banner != null;
	}
}
