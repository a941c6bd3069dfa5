/*
 * Loads an interstitial with the Android ids on Start. Show displays it through the plugin
 * singleton.
 */
using UnityEngine;

public class NendInterstitial : MonoBehaviour {
    //SPOTキー
    public NendAdIds iOSNendIds;
    public NendAdIds AnNendIds;

    void Start() {
        NendAdIds ids = AnNendIds;
        //設定終わったらSHOW()を呼び出せば出せる
        NendUnityPlugin.AD.NendAdInterstitial.Instance.Load(ids.API_KEY, ids.SPOT_ID);
    }

    public void Show() {
        NendUnityPlugin.AD.NendAdInterstitial.Instance.Show();
    }
}
