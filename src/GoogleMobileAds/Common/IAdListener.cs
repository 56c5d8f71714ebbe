/*
 * Internal contracts between shared ad code and platform clients: one listener raises ad lifecycle
 * events, two clients create, load, show and destroy banners and interstitials, and one listener
 * relays purchase events.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }

    interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }

    /// <summary>
    /// Its two methods take the same arguments and return the same types as OnInAppPurchaseFinished
    /// and IsValidPurchase in IInAppPurchaseHandler.
    /// </summary>
    interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
