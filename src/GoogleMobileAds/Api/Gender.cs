namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Used for optional Gender targeting in AdRequest using AdRequest.Builder.setGender
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Unknown
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Male
    /// </summary>
    Male = 1,
    /// <summary>
    /// Female
    /// </summary>
    Female = 2,
  }
}
