using System;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum describing the resolution type of the purchase process. Used by
    /// <see cref="ICustomInAppPurchase.RecordResolution"/>.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is the zero value, so an unset resolution reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
