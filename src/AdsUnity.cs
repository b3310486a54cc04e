/*
 * Adapts the Unity Ads service to the AdInterface used by an AdMiddleman. Init stores the
 * middleman and starts the service, and must run first because the result callback reports through
 * AM. ShowAdInterstatial requests an interstitial, and its outcome comes back later through
 * ShowAdResultCallback. The banner methods return false and PreloadAd does nothing, so only
 * interstitials are offered.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUnity : Singleton<AdsUnity>, AdInterface
{

	private const string gameID = "YOUR_UNITY_ADS_GAME_ID";
	private AdMiddleman AM;

	public void Init(AdMiddleman middleman)
	{
		AM = middleman;
		Debug.Log ("UnityADS Init");
		if(Advertisement.isSupported) {
			Advertisement.debugLevel |= Advertisement.DebugLevel.ERROR | Advertisement.DebugLevel.WARNING | Advertisement.DebugLevel.INFO | Advertisement.DebugLevel.DEBUG;
			Advertisement.allowPrecache = true;
			Advertisement.Initialize(gameID, false);
		}
		else {
			Debug.LogError ("UnityADS Platform not supported");
		}
	}

	void ShowAdResultCallback (ShowResult res)
	{
		Debug.Log ("UnityADS ended :"+res);
		// Only a Finished result counts as success; any other result reports false.
		if(res == ShowResult.Finished) { AM.AdFinished(true);
		} else { AM.AdFinished(false);
		}
	}

	public bool ShowAdInterstatial () {
		Debug.Log ("UnityADS ShowAdInterstatial called");
		ShowOptions options = new ShowOptions ();
		options.pause = true;
		options.resultCallback = ShowAdResultCallback;
		Advertisement.Show (null, options);
		Debug.Log ("UnityADS ShowAdInterstatial after");
		// The outcome arrives later through the callback, so true only means the request was made.
		return true;
	}

	public bool ShowAdBanner () {
		return false;
	}

	public bool HideBannerAd () {
		return false;
	}

	public void PreloadAd () {
	}

	public bool AdAvailableInterstatial () {
		Debug.Log ("Is UnityADS available? "+Advertisement.isReady(null));
		return Advertisement.isReady(null);
	}

	public bool AdAvailableBanner () {
		return false;
	}
}
