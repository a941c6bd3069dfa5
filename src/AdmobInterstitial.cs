/*
 * Keeps one interstitial ready. Start requests one, and each close destroys it and requests a new
 * one. If the ad is not loaded when Show is called, Show replaces it with a fresh request before
 * showing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobInterstitial : MonoBehaviour {
    public string iOSAdId;
    public string anAdId;
    string adId;

    private InterstitialAd interstitial;

    void Start() {
        adId = anAdId;

        RequestInterstitial();
    }

    public void Show() {
        if (!interstitial.IsLoaded()) {
            interstitial.Destroy();
            RequestInterstitial();
        }
        interstitial.Show();
    }

    private void RequestInterstitial() {
        this.interstitial = new InterstitialAd(adId);
        AdRequest adRequest = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(adRequest);

        this.interstitial.OnAdClosed += this.HandleAdClosed;
    }

    private void HandleAdClosed(object sender, System.EventArgs args) {
        interstitial.Destroy();
        RequestInterstitial();
    }

}
