/*
 * Contract for the default purchase handler that the ads library calls into. It supplies the
 * Android public key, is asked through IsValidPurchase whether a SKU may proceed, and receives
 * completed purchases as IInAppPurchaseResult objects to process.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Default in-app purchase handler.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey
        {
            get;
        }

        /// <summary>
        /// Handles the in-app purchases that GMA finds on device.
        /// </summary>
        /// <param name="result">The purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Lets GMA know if the purchase should proceed.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
        /// <param name="sku">The item SKU.</param>
        bool IsValidPurchase(string sku);
    }
}
