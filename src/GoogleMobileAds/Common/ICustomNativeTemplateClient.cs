namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// An interface that defines the underlying native custom ad client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {

        string GetTemplateId();

        /// <summary>
        /// Assets are fetched by string key, and GetAvailableAssetNames lists the keys to pass.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
