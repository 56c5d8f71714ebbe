/*
 * Contracts for in-app purchases in ads: a handler checks SKUs, supplies a key and receives
 * results it can finish.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();

        string ProductId { get; }
    }
}
