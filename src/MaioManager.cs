/*
 * Wraps an Android maio bridge class as a lazily created singleton and turns its events into one
 * bool callback per show. Init hands the bridge this GameObject's name, and the public string
 * handlers below are the event entry points. Show stores the callback, resets showResult and
 * pauses the BGM. A finished event sets showResult, and the close event resumes the BGM and passes
 * the result on. A failure event passes false instead. Each handler clears showCallback after
 * invoking it, so the callback fires at most once.
 */
using UnityEngine;
using System;

public class MaioManager : MonoBehaviour {

    static MaioManager _instance = null;
    public static MaioManager Instance {
        get {
            // The first access creates a GameObject named "MaioManager". Awake keeps the first
            // instance and does not replace it.
            if(_instance == null) {
                _instance = new GameObject("MaioManager").AddComponent<MaioManager>();
            }
            return _instance;
        }
    }

    void Awake () {
	    if(_instance == null) {
            _instance = this;
        }
	}

    private Action<bool> showCallback = null;
    /// <summary>
    /// Set when the current video finishes; each show starts it at false.
    /// </summary>
    private bool showResult = false;

    public void Init(string maioId) {
        using AndroidJavaClass maio = new AndroidJavaClass("maiounitysample.maiounitylibrary.MaioBridge");
        maio.CallStatic("init", maioId, this.gameObject.name);
    }

    public bool IsReady() {
        using AndroidJavaClass maio = new AndroidJavaClass("maiounitysample.maiounitylibrary.MaioBridge");
        return maio.CallStatic<bool>("canShow");
    }

    public void Show(Action<bool> callback) {
        if (IsReady()) {
            AudioManager.Instance.PauseBgm();

            showCallback = callback;
            showResult = false;
            using AndroidJavaClass maio = new AndroidJavaClass("maiounitysample.maiounitylibrary.MaioBridge");
            maio.CallStatic("show");
        } else {
            Dialog.ShowTitleDialog("動画の読み込みに失敗しました");
            // When the video is not ready, the callback gets false at once and showCallback is not
            // stored, so no handler will call it.
            callback.Invoke(false);
        }
    }

    public void OnFinishedAdEventHandler(string skippedstr) {
        Debug.Log("OnFinishedAdEventHandler has been called " + skippedstr);
        // Only records completion; the callback runs later, on close.
        showResult = true;
    }

    public void OnClosedAdEventHandler(string zoneEid) {
        AudioManager.Instance.ResumeBgm();

        if (showCallback != null) {
            showCallback.Invoke(showResult);
            showCallback = null;
        }
    }

    public void OnFailedEventHandler(string reason) {
        Debug.Log("OnFailedEventHandler has been called");
        if (showCallback != null) {
            Dialog.ShowTitleDialog("動画再生中にエラーが発生しました");
            showCallback.Invoke(false);
            showCallback = null;
        }
    }
}
