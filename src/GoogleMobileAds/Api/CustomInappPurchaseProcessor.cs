namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The result of an attempted in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        // The purchase has failed.
        Failure,
        // The purchase succeeded.
        Success,
        // The purchase was cancelled by the user.
        Cancelled,
        // The purchase was for a product that doesn't exist.
        InvalidProduct
    };

    /// <summary>
    /// An interface which can be used to hook into the in-app purchase UI.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor{
        // Processes an in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// An interface describing a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase {
        // The in-app purchase's product ID.
        string ProductId { get; }
        // Determines how the purchase was resolved (success, cancel, ...).
        void RecordResolution(PurchaseResolutionType resolution);
    }

}
