namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Represents the type of ad to load.
  /// </summary>
  public enum NativeAdType
  {
    /// <summary>
    /// Get a custom template native ad
    /// </summary>
    CustomTemplate = 0,
  };
}
