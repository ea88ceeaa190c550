/*
 * Declares access to a loaded custom native template ad: its template id, named assets read as
 * text or image bytes, and the reporting of clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
  using System.Collections.Generic;

  internal interface ICustomNativeTemplateClient
  {
    // Returns the ad's template ID.
    string GetTemplateId();

    // Returns an image in bytes for the given image key.
    byte[] GetImageByteArray(string key);

    // Returns the available asset names.
    List<string> GetAvailableAssetNames();

    // Returns text for the given text key.
    string GetText(string key);

    // Performs a click on the given asset.
    void PerformClick(string assetName);

    // Records an impression.
    void RecordImpression();
  }
}
