/*
 * One purchase passed to a custom processor. It carries the product id and RecordResolution,
 * through which the processor reports the outcome as a PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier that is associated with the purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId
        {
            get;
        }

        /// <summary>
        /// Report back how the purchase was processed.
        /// </summary>
        /// <param name="resolution">The resolution of the purchase operation.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
