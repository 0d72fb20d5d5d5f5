using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Reads a custom template native ad's assets by key name.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Images come back as raw bytes for the caller to decode.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        // Record a click on the given asset
        void PerformClick(string assetName);

        // Record an impression
        void RecordImpression();
    }
}
