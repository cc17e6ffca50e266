/*
 * Outcomes a purchase can be reported with. Failure is 0, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes how the purchase was resolved.
    /// </summary>
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
