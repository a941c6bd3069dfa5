/*
 * Registers and starts a full-screen spot on Start with the Android ids, so a later Show only has
 * to display it.
 */
using UnityEngine;

public class IMobileInterstitial : MonoBehaviour {

    //スポットIDなど
    public IMobileAdIds iOSIMobileAdIds;
    public IMobileAdIds AnIMobileAdIds;
    private IMobileAdIds ids = new IMobileAdIds();

    void Start() {
        ids = AnIMobileAdIds;
        IMobileSdkAdsUnityPlugin.registerFullScreen(ids.partnerId, ids.mediaId, ids.spotId);
        IMobileSdkAdsUnityPlugin.start(ids.spotId);
    }

    public void Show() {
        IMobileSdkAdsUnityPlugin.show(ids.spotId);
    }
}
