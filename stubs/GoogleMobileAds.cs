// Stand-in for the Google Mobile Ads plugin (ad network; not rebuilt): loads complete on the next
// frame, and a shown interstitial is closed on the frame after, as if its user closed it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    /// <summary>
    /// A loaded banner shows itself, as AdMob's do.
    /// </summary>
    public class BannerView {
        readonly string adUnitId;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Host.NextFrame(() => {
                Show();
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show() {
            Debug.Log("[AdMob] banner " + adUnitId + " shown");
        }

        public void Hide() {
            Debug.Log("[AdMob] banner " + adUnitId + " hidden");
        }
    }

    public class InterstitialAd {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Host.NextFrame(() => loaded = true);
        }

        public bool IsLoaded() {
            return loaded;
        }

        /// <summary>
        /// Shows only a loaded ad.
        /// </summary>
        public void Show() {
            if (loaded) {
                loaded = false;
                Debug.Log("[AdMob] interstitial " + adUnitId + " shown");
                Host.NextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            }
        }

        public void Destroy() {
            loaded = false;
        }
    }
}
