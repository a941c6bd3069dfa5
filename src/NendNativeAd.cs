/*
 * Shows a native ad view, can hide it after hideSec, and then reloads. Update runs two timers.
 * While the view is shown and isTimerHide is set, it counts up to hideSec, hides viewObj and sets
 * reloadTimer to reloadSec. While hidden, it counts reloadTimer down and then calls LoadAd, or
 * after four reloads just shows the view again. OnLoaded reveals and renders a loaded ad, and each
 * reveal replays a typewriter effect on the title.
 */
using UnityEngine;
using System.Collections;
using NendUnityPlugin.AD;
using NendUnityPlugin.AD.Native;
using NendUnityPlugin.AD.Native.Utils;
using uTools;

public class NendNativeAd : MonoBehaviour {

    public GameObject viewObj;

    //アドタイプによって、他の会社を読?ってしまい表示がされないから固定しちゃう
    public NendUnityPlugin.AD.Native.NendAdNative nendAdNative;
    public NendUnityPlugin.AD.Native.NendAdNativeView nendAdNativeView;

    //タイトル
    public NendAdNativeText titleText;

    public uTweenScale utScale;

    public int maxTextNum = 12;

    public bool isTimerHide = false;
    public float hideSec = 0;

    public float reloadSec = 0;
    /// <summary>
    /// Starting at 1 makes the first load request about one second after updates begin.
    /// </summary>
    float reloadTimer = 1f;
    int reloadCount = 0;

    bool isShowing = false;
    float hideTimer = 0;

    void Awake() {
        NendAdLogger.LogLevel = NendAdLogger.NendAdLogLevel.ON;
    }


    void Update() {
        if(isShowing && isTimerHide) 
        {
                hideTimer += Time.deltaTime;
                if(hideTimer >= hideSec)
                {
                    viewObj.SetActive(false);
                    isShowing = false;
                    hideTimer = 0;
                    reloadTimer = reloadSec;
                }
        }
        if (!isShowing && reloadTimer > 0) 
        {
            reloadTimer -= Time.deltaTime;
            // reloadCount values 0 to 3 each trigger LoadAd. Every later expiry reshows the
            // existing view without a new request. If reloadSec is 0, this branch does not run
            // after a hide, so the view stays hidden.
            if (reloadTimer <= 0 && reloadCount >= 4) {
                // Show
                DispAdView();
            } else if (reloadTimer <= 0) {
                // Reload
                nendAdNative.LoadAd();
                reloadCount++;
            }
        }
    }

    /// <summary>
    /// 広告をダウンロードして、表示する
    /// </summary>
    public void OnLoaded()
    {
        
        if (nendAdNativeView.Loaded)
        {
            DispAdView();
            nendAdNativeView.RenderAd();
        }
    }

    /// <summary>
    /// 広告を表示したときの処理
    /// </summary>
    void DispAdView() {

        // Show the adView.
        // Reset the timer.
        viewObj.SetActive(true);
        isShowing = true;
        // Resetting hideTimer gives each display the full hideSec.
        hideTimer = 0;

        //最初見せてた部分をタイトルに
        StartCoroutine(PlayTextAnimation());
    }

    /// <summary>
    /// タイトルを出す部分のアニメーションをさせてタイトルを出す
    /// </summary> 
    IEnumerator PlayTextAnimation() {
        yield return new WaitForSeconds(0.1f);
        float timer = 0;
        int textNum = 1;
        string allText = titleText.text;
        
        // An empty title skips the effect.
        if (allText.Length > 0) {

            titleText.text = "";

            while(true) {
                timer += Time.deltaTime;
                if(timer > 0.1f)
                {
                    titleText.text = allText.Substring(0, textNum);
                    timer = 0;
                    textNum++;
                    if (textNum > allText.Length) {
                        break;
                    }

                    // A long title stops early with an ellipsis. With maxTextNum 12 the loop
                    // breaks when textNum reaches 11, leaving 10 characters plus "…".
                    if (allText.Length > maxTextNum && textNum >= maxTextNum - 1) {
                        titleText.text = titleText.text + "…";
                        break;
                    }
                }
                yield return null;
            }

        }

    }
}
