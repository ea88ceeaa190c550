namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface describing an in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // The product ID corresponding to the item that was purchased.
        string ProductId { get; }
        // Finishes the in app purchase transaction.
        void FinishPurchase();
    }
}
