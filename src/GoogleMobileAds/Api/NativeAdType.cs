namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum describing the type of Native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad with a custom template id.
        /// </summary>
        CustomTemplate
    }
}
