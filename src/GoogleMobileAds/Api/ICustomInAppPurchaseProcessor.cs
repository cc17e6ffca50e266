namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase handler.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes any detected in-app purchases.
        /// </summary>
        /// <param name="purchase">The in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
