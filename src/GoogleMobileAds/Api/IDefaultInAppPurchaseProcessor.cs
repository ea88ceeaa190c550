namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface which can be used to hook into the default in-app purchase processing.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor{
        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        /// <summary>
        /// Tells whether a purchase of the given sku is valid.
        /// </summary>
        bool IsValidPurchase(string sku);
        /// <summary>
        /// Gets the android public key that is used to check the signature of an in app purchase.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
