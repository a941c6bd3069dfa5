/*
 * Registers, starts and shows an inline banner at bottom centre on Start, using the Android ids
 * set in the Inspector.
 */
using UnityEngine;

public class IMobileBanner : MonoBehaviour {

    //スポットIDなど
    public IMobileAdIds iOSIMobileAdIds;
    public IMobileAdIds AnIMobileAdIds;
    private IMobileAdIds ids = new IMobileAdIds();

    void Start() {
        bool autoResizeMode = false;
        // Only the Android ids are used; iOSIMobileAdIds is not read.
        ids = AnIMobileAdIds;
        IMobileSdkAdsUnityPlugin.registerInline(ids.partnerId, ids.mediaId, ids.spotId);
        IMobileSdkAdsUnityPlugin.start(ids.spotId);
        IMobileSdkAdsUnityPlugin.show(ids.spotId,
                                      IMobileSdkAdsUnityPlugin.AdType.AdTypeBanner,
                                      IMobileSdkAdsUnityPlugin.AdAlignPosition.AdAlignCenter,
                                      IMobileSdkAdsUnityPlugin.AdValignPosition.AdValignBottom,
                                      autoResizeMode);
    }

    /// <summary>
    /// Returns true only for the three listed portrait resolutions, such as 750×1334. The same
    /// screen in landscape, 1334×750, returns false.
    /// </summary>
    bool IsMajorIPhoneDevice() {
        if (Screen.width == 640 && Screen.height == 1136) {
            return true;
        }
        if (Screen.width == 750 && Screen.height == 1334) {
            return true;
        }
        if (Screen.width == 1080 && Screen.height == 1920) {
            return true;
        }
        return false;
    }
}


/// <summary>
/// Serializable so the partner, media and spot ids can be edited in the Inspector on the components
/// that hold them.
/// </summary>
[System.Serializable]
public class IMobileAdIds {
    public string partnerId;                // パートナー企業ID
    public string mediaId;                  // メディアID
    public string spotId;                   // スポットID
}
