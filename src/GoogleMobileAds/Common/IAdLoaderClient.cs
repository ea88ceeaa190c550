/*
 * Declares what an ad-loader client offers: a load call that takes a request, and events reporting
 * a failure or a loaded custom native template ad.
 */
namespace GoogleMobileAds.Common
{
  using System;
  using GoogleMobileAds.Api;

  internal interface IAdLoaderClient
  {
    // Raised when an ad request failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when a custom native template ad has loaded.
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    // Loads an ad with the given request.
    void LoadAd(AdRequest request);
  }
}
