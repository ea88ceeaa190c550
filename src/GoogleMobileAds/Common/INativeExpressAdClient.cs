/*
 * Declares a native express ad view's client: create the view at a preset position or at
 * coordinates, load it with a request, then show, hide or destroy it. Five events report a load, a
 * load failure, opening, closing and leaving the application.
 */
namespace GoogleMobileAds.Common
{
  using System;
  using GoogleMobileAds.Api;

  internal interface INativeExpressAdClient
  {
    // Raised when an ad is loaded.
    event EventHandler<EventArgs> OnAdLoaded;

    // Raised when an ad request failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when an ad is opened.
    event EventHandler<EventArgs> OnAdOpening;

    // Raised when an ad is closed.
    event EventHandler<EventArgs> OnAdClosed;

    // Raised when an ad is leaving the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Creates a native express ad view at the given position.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

    // Creates a native express ad view at the given coordinates.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

    // Requests a new ad for the view.
    void LoadAd(AdRequest request);

    // Shows the native express ad view.
    void ShowNativeExpressAdView();

    // Hides the native express ad view.
    void HideNativeExpressAdView();

    // Destroys the native express ad view.
    void DestroyNativeExpressAdView();
  }
}
