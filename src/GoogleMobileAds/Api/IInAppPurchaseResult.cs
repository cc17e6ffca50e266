/*
 * A completed purchase handed to the default processor. It exposes the product id and
 * FinishPurchase, which the handler calls to report success back to the ads library.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Purchase result.
    /// <para/>An <c>InAppPurchase</c> includes the product Id of the in-app 
    /// product, as well as a method to let GMA know that the purchase was 
    /// successful. 
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// A product identifier referring to an IAP product.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId
        {
            get;
        }

        /// <summary>
        /// Let GMA know that the purchase completed successfully
        /// </summary>
        void FinishPurchase();
    }
}
