/// <summary>
/// Common contract for ad providers: setup, interstitial and banner availability, display, and
/// preloading.
/// </summary>
public interface AdInterface
{
    void Init (AdMiddleman middleman);

	bool AdAvailableInterstatial();
	bool ShowAdInterstatial();
	
	bool AdAvailableBanner();
	bool ShowAdBanner();
	bool HideBannerAd();

	void PreloadAd();
}
