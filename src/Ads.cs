using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Lives on the "Ads" object of 0Main and stays across scenes with the hero, its child. Counts the
/// plays and shows an interstitial ad on every third one.
/// </summary>
public class Ads : MonoBehaviour {

    public GameObject character;
    [HideInInspector]
    public bool win;
    public string adUnitId;
    private static Ads kept;
    private IGoogleMobileAdsInterstitialClient interstitial;
    private int playTimes;

    private void Awake ()
    {
        // 0Main brings a new copy each time it loads; only the first one stays.
        if (kept != null)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start ()
    {
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void PlusPlayTimes ()
    {
        playTimes++;
        if (playTimes % 3 == 0 && interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }
}
