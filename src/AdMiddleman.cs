/*
 * Sits between the game and two ad providers, AdsAdmob and AdsUnity, whose singleton instances
 * Start puts into provider arrays before calling Init and PreloadAd on each one. Banner and
 * availability checks walk the active list in order and act on the first provider that reports an
 * ad. Interstitials use the Unity list for video and the Admob list otherwise. Each interstitial
 * shown stamps the time that AdIntervalIsOk compares against a 60-second gap. AdFinished raises
 * OnCashInIncome when told an ad was shown, and the provider loops are wrapped so exceptions are
 * logged, not thrown.
 */
using UnityEngine;
using System;
public class AdMiddleman : Singleton<AdMiddleman>, AdInterface
{ 
	public delegate void VoidDelegate();
	
	
	
	public const int interstetialAdInterval = 60;
	
	private AdsUnity aun;
    private AdsAdmob aam;
    
    
    /// <summary>
    /// Array order sets priority, so Admob is tried before Unity.
    /// </summary>
    private AdInterface[] activeAdProviders;
    private AdInterface[] videoAdProviders;
    private AdInterface[] staticAdProviders;

    /// <summary>
    /// Provider that last showed a banner, so HideBannerAd asks that same one to hide it; null
    /// until a banner is shown.
    /// </summary>
    private AdInterface shownBannerAd;

    public VoidDelegate OnCashInIncome;

	/// <summary>
	/// Unix seconds of the last interstitial, seeded in Start so the first one also waits the full
	/// interval.
	/// </summary>
	private int lastInterstitialTime;
	
	
	
	void Awake()
	{}
	
	void Start()
	{ 
		aun = AdsUnity.Instance;
		aam = AdsAdmob.Instance;
		
		
		activeAdProviders = new AdInterface[]{aam, aun};
		videoAdProviders = new AdInterface[]{aun};
		staticAdProviders = new AdInterface[]{aam};
		
		lastInterstitialTime = GetCurrentTime();
		
		Init(this);
		PreloadAd();
	}
	
	
	
	private int GetCurrentTime()
	{
		return (int) (DateTime.UtcNow - new DateTime(1970,1,1)).TotalSeconds;
	}
	
	
	
	public int SecondsSinceLastInterstitial
	{
		get
		{
			return GetCurrentTime() - lastInterstitialTime;
		}
	}



	/// <summary>
	/// E.g. with the last interstitial at 1000, a time of 1060 gives a gap of 60 and true, while
	/// 1059 gives false.
	/// </summary>
	public bool AdIntervalIsOk()
	{
		if (SecondsSinceLastInterstitial >= interstetialAdInterval)
			return true;

		return false;
	}



	public void Init (AdMiddleman middleman)
	{
		Debug.Log("Initing Ads");
		
		
		// A throwing provider ends the loop, so any later providers are not initialised.
		try {
			
			foreach (AdInterface ad in activeAdProviders)
			{
				ad.Init(this);
			}
			
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler Init:"+e.ToString());
		}
	}
	
	
	public void AdFinished (bool adShown)
	{
		Debug.Log ("Ad finished, adShown: [" + adShown + "]");

		try {
			if (adShown && OnCashInIncome != null)
				OnCashInIncome();
		} catch (Exception e) {
			Debug.LogError("Failed AdHandler AdFinished:"+e.ToString());
		}
	}
	
	public void PreloadAd()
	{
		Debug.Log("Trying to preload ads");
		
		try {
			foreach (AdInterface ad in activeAdProviders)
			{			
				ad.PreloadAd();
			}
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler PreloadAd:"+e.ToString());
		}
	}
	
	
	public bool AdAvailableBanner()
	{
		Debug.Log("Testing if ad available");
		
		try {
			
			foreach (AdInterface ad in activeAdProviders)
			{			
				if (ad.AdAvailableBanner()){
					return true;
				}
			}
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler AdAvailableBanner:"+e.ToString());
		}
		Debug.Log("No ads available");
		return false;
	}
	
	public bool ShowAdBanner()
	{
		Debug.Log("Trying to show Ad");

		try {
			HideBannerAd();

			foreach (AdInterface ad in activeAdProviders)
			{			
				if (ad.AdAvailableBanner()){
                    // Reports true once an available provider is picked, whatever that provider's
                    // ShowAdBanner returns.
                    ad.ShowAdBanner();
					shownBannerAd = ad;
					return true;
				}
			}
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler ShowAd:"+e.ToString());
		}
		
		return false;
	}
	
	public bool HideBannerAd()
	{
		// With no banner shown yet there is nothing to hide, so it reports true.
		if(shownBannerAd != null) {
			return shownBannerAd.HideBannerAd();
		}
		return true;
	}
	
	public bool AdAvailableInterstatial()
	{
		Debug.Log("Testing if ad available");
		
		try {
			
			foreach (AdInterface ad in activeAdProviders)
			{			
				if (ad.AdAvailableInterstatial()){
					return true;
				}
			}
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler AdAvailableInterstatial:"+e.ToString());
		}
		Debug.Log("No ads available");
		return false;
	}
	
	public bool ShowAdInterstatial()
	{
		return ShowAdInterstatial(false);
	}
	
	public bool ShowAdInterstatial(bool video)
	{
		AdInterface[] adProviders;
		if (video)
			adProviders = videoAdProviders;
		else
			adProviders = staticAdProviders;
		
		Debug.Log("Trying to show Ad");
		
		try {
			
			foreach (AdInterface ad in adProviders)
			{			
				if (ad.AdAvailableInterstatial()){
					// The time is stamped before showing, so the gap counts from this attempt.
					lastInterstitialTime = GetCurrentTime();
					ad.ShowAdInterstatial();
					return true;
				}
			}
		} catch(Exception e) {
			Debug.LogError("Failed AdHandler ShowAd:"+e.ToString());
		}
		
		return false;
	}
}
