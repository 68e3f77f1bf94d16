namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface that defines the underlying mobile ads client which initializes
    /// the Google Mobile Ads SDK.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Returns nothing, so this call cannot report whether setup succeeded.
        /// </summary>
        void Initialize(string appId);
    }
}
