namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of native ad requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so every native request is a custom template.
        /// </summary>
        CustomTemplate
    }
}
