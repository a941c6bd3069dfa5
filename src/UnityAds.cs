/*
 * Static wrapper over Unity Ads that initialises it only on supported platforms and reduces each
 * show to a bool callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAds : MonoBehaviour {

    public static void Init() {
        if (Advertisement.isSupported) {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        } else {
            Debug.Log("Platform not supported");
        }
    }

    public static bool IsReady() {
        return Advertisement.isReady();
    }

    public static void Show(Action<bool> callback) {
        if (Advertisement.isReady()) {
            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = (result) => {
                // Only a "Finished" result reports true. Any other result shows an error dialog
                // and reports false.
                if (result.ToString() == "Finished") {
                    callback.Invoke(true);
                } else {
                    Dialog.ShowTitleDialog("動画再生中にエラーが発生しました");
                    callback.Invoke(false);
                }
            };
            Advertisement.Show(null, options);
        } else {
            // When no ad is ready, this shows a dialog and reports false immediately without
            // calling Show.
            Dialog.ShowTitleDialog("動画の読み込みに失敗しました");
            callback.Invoke(false);
        }
    }
}
