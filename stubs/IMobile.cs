// Stand-in for the i-mobile SDK's Unity plugin (ad network; not rebuilt): a spot shows only once it
// is registered and started. The host's part sets the native ads that each spot serves.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IMobileSdkAdsUnityPlugin {
    public enum AdType { AdTypeBanner }

    public enum AdAlignPosition { AdAlignCenter }

    public enum AdValignPosition { AdValignBottom }

    /// <summary>
    /// The registered spots, true once started.
    /// </summary>
    public static readonly Dictionary<string, bool> spots = new Dictionary<string, bool>();
    public static readonly Dictionary<string, IMobileNativeAdObject[]> nativeAds = new Dictionary<string, IMobileNativeAdObject[]>();

    public static void registerInline(string partnerId, string mediaId, string spotId) {
        spots[spotId] = false;
    }

    public static void registerFullScreen(string partnerId, string mediaId, string spotId) {
        spots[spotId] = false;
    }

    public static void start(string spotId) {
        if (spots.ContainsKey(spotId)) {
            spots[spotId] = true;
        }
    }

    public static void show(string spotId) {
        Show(spotId, "full-screen ad");
    }

    public static void show(string spotId, AdType adType, AdAlignPosition align, AdValignPosition valign, bool autoResize) {
        Show(spotId, adType + " at " + align + " " + valign);
    }

    static void Show(string spotId, string what) {
        if (spots.GetValueOrDefault(spotId)) {
            Debug.Log("[i-mobile] " + what + " " + spotId + " shown");
        }
    }

    public static void getNativeAdData(string spotId, Action<IMobileNativeAdObject[]> callback) {
        if (spots.GetValueOrDefault(spotId) && nativeAds.TryGetValue(spotId, out IMobileNativeAdObject[] ads)) {
            callback(ads);
        }
    }
}

public class IMobileNativeAdObject {
    public string AdTitle, AdDescription, AdSponserd;
    public Texture2D AdImage;

    public void setClickListener(GameObject target) {
        Debug.Log("[i-mobile] native ad " + AdTitle + " opens on a click of " + target.name);
    }
}
