namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// IAdLoaderClient defines ad loader client.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when an ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Raised when an ad can not be loaded.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">Ad Request.</param>
        void LoadAd(AdRequest request);
    }
}
