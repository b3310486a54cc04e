/*
 * Internal interstitial client contract: create for a unit ID, load a request, check IsLoaded,
 * show, destroy.
 */
namespace GoogleMobileAds.Common {
   internal interface IGoogleMobileAdsInterstitialClient {
      void CreateInterstitialAd(string adUnitId);
      void LoadAd(GoogleMobileAds.Api.AdRequest request);
      bool IsLoaded();
      void ShowInterstitial();
      void DestroyInterstitial();
   }
}
