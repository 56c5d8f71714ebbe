// Stand-in for the Google Mobile Ads interstitial client (the ad service): an ad is loaded after LoadAd,
// and ShowInterstitial notes "interstitial shown" with the ad unit id and uses the ad up.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            Engine.Note("ad", "interstitial shown " + adUnitId);
            loaded = false;
        }

        public void DestroyInterstitial() => loaded = false;

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { }
    }
}
