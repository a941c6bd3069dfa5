/*
 * Creates a standard-size banner anchored at the bottom on Start and tracks whether it is visible,
 * so HideBanner skips hiding one that is not shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdmobBanner : MonoBehaviour {
    public string iOSAdId;
    public string anAdId;
    string adId = "";
    BannerView bannerView;
    bool isBannerShowing;

    void Start() {
        // Only anAdId is used, and iOSAdId is not read.
        adId = anAdId;
        CreateBanner();
    }

    //パネルを作成しその中身を記入
    private void CreateBanner() {
        bannerView = new BannerView(adId, AdSize.Banner, AdPosition.Bottom);
        AdRequest adRequest = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(adRequest);
        this.bannerView.OnAdLoaded += AdShowed;
    }

    //パネルの中身が開かれた時
    private void AdShowed(object sender, EventArgs e) {
        this.isBannerShowing = true;
    }

    //開く時
    public void ShowBanner() {
        bannerView.Show();
        isBannerShowing = true;
    }

    //閉じる時
    public void HideBanner() {
        if (!isBannerShowing) {
            return;
        }
        bannerView.Hide();
        isBannerShowing = false;
    }
}
