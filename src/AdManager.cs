/*
 * Picks which ad network serves each ad slot from a JSON document downloaded at start, then
 * creates and drives the matching ad objects. Start runs the GetJson coroutine. When it ends, the
 * callback receives either the parsed data or a new AdTypeData if anything failed. It stores that
 * in adTypeData and sets up banner, interstitial, native and video ads, in that order. ShowInst,
 * ShowDilaogAd, IsVideoAdReady and ShowVideoAd later switch on the same stored type strings, so
 * their result depends on that callback having run. A type string matching no case goes to each
 * switch's default branch.
 */
using UnityEngine;
using System.Collections;
using NendUnityPlugin.AD;
using LitJson;
using System;

public class AdManager : MonoBehaviour {

    //SDKデフォルト
    //Nend
    public GameObject nendBannerPrefab;
    public GameObject nendInstPrefab;

    //Imobile
    public GameObject imobileBannerPrefab;
    public GameObject imobileInstPrefab;

    //Admob
    public GameObject admobBannerPrefab;
    public GameObject admobInstPrefab;

    //Action
    public GameObject initNativeAdPrefab;

    /// <summary>
    /// Counts ShowInst calls since the last queued show and is compared against perCount.
    /// </summary>
    private int interstitialShowCount = 0;

    /// <summary>
    /// InitInst sets only the field that matches inst_type. The other two stay null, which ShowInst
    /// checks before calling Show.
    /// </summary>
    private NendInterstitial nendInst;
    private IMobileInterstitial imobileInst;
    private AdmobInterstitial admobInst;

    //ImobileとActionを被らせないようにするため
    public System.Collections.Generic.List<GameObject> imobileNativeAdObjList = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// SetNativeAd deactivates every object in this list and clears it unless nativead_type is
    /// "nend". The imobile list is handled the same way for "imobile".
    /// </summary>
    public System.Collections.Generic.List<GameObject> nendNativeAdObjList = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Source of the ad-type JSON read by GetJson. Because the field is public, a value set in the
    /// Inspector replaces this default.
    /// </summary>
    public string serverNoticeUrl = "http://myappnotice.example/adType_index?appid=toypoodle&osname=android&version=1.4";

    AdTypeData adTypeData = new AdTypeData();
    /// <summary>
    /// Set the first time IsVideoAdReady swaps video providers, so the swap happens at most once
    /// per AdManager.
    /// </summary>
    bool isSwapVideoAd = false;

    void Start() {
        Debug.Log("CheckAdTypeData");
        // All ad setup waits for the download. Until the callback runs, adTypeData is the field's
        // initial new AdTypeData.
        StartCoroutine (
           GetJson((adTypeData) => 
        {
            this.adTypeData = adTypeData;
            Debug.Log(adTypeData.ToString());
            InitBanner();
            InitInst();
            SetNativeAd();
            InitVideoAd();
        })
        );
    }

    void InitBanner() {
        Debug.Log("InitBanner:" + adTypeData.banner_type);
        // Any banner_type other than "imobile" or "admob" creates the nend banner.
        switch (adTypeData.banner_type) {
            case "imobile":
                Instantiate(imobileBannerPrefab);
                break;
            case "admob":
                Instantiate(admobBannerPrefab);
                break;
            default:
                Instantiate(nendBannerPrefab);
                break;
        }
    }

    void InitInst() {
        Debug.Log("InitInst:" + adTypeData.inst_type);
        switch (adTypeData.inst_type) {
            case "imobile":
                // The component is kept so that ShowInst can call Show on it later.
                GameObject imobileObj = Instantiate(imobileInstPrefab);
                imobileInst = imobileObj.GetComponent<IMobileInterstitial>();
                break;
            case "admob":
                GameObject admobObj = Instantiate(admobInstPrefab);
                admobInst = admobObj.GetComponent<AdmobInterstitial>();
                break;
            default:
                GameObject nendObj = Instantiate(nendInstPrefab);
                nendInst = nendObj.GetComponent<NendInterstitial>();
                break;
        }
    }

    void InitVideoAd() {
        Debug.Log("InitVideoAd:" + adTypeData.videoad_type);
        // Any value other than "maio" initialises Unity Ads, which is why SwapVideoAdType only has
        // to flip between two values.
        switch (adTypeData.videoad_type) {
            case "maio":
                MaioManager.Instance.Init("YOUR_MAIO_MEDIA_ID");
                break;
            default:
                UnityAds.Init();
                break;
        }
    }

    /// <summary>
    /// ネイティブ広告を出させないようにする(で前バージョンに戻すため)
    /// </summary>
    void SetNativeAd() {
        // For "nend" only the imobile objects are hidden, for "imobile" only the nend objects, and
        // for any other value both lists are hidden.
        if(adTypeData.nativead_type != "nend") {
            foreach(GameObject obj in nendNativeAdObjList) {
                obj.SetActive(false);
            }
            nendNativeAdObjList.Clear();
        }
        if(adTypeData.nativead_type != "imobile") {
            foreach(GameObject obj in imobileNativeAdObjList) {
                obj.SetActive(false);
            }
            imobileNativeAdObjList.Clear();
        }
    }

    /// <summary>
    /// ダイアログ広告を出す 
    /// </summary>
    public void ShowDilaogAd(int per = 100) {
        // Integer Random.Range(0,100) returns 0 to 99, so per is a percent chance. With per 30 the
        // ad shows on rolls 0 to 29, and the default of 100 always shows it.
        if(per > UnityEngine.Random.Range(0,100)) {
            switch (adTypeData.dialogad_type) {
                case "":
                    break;
                case "native":
                    Instantiate(initNativeAdPrefab);
                    break;
                case "imobile":
                default:
                    // Each call registers, starts and shows the spot in one go instead of relying
                    // on an earlier load.
                    IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_IMOBILE_PARTNER_ID", "YOUR_IMOBILE_MEDIA_ID", "YOUR_IMOBILE_SPOT_ID");
                    IMobileSdkAdsUnityPlugin.start("YOUR_IMOBILE_SPOT_ID");
                    IMobileSdkAdsUnityPlugin.show("YOUR_IMOBILE_SPOT_ID");
                    break;
            }
        }
    }

    /// <summary>
    /// インタースティシャル広告を出す 頻度を指定できる(sec秒後に)
    /// </summary>
    public void ShowInst(int perCount = 1, float delay = 0) {
        // The counter resets when a show is queued, so calls made during the delay count toward the
        // next show. With perCount 3 every third call shows.
        this.interstitialShowCount++;
        if (this.interstitialShowCount >= perCount) {
            Debug.Log("ShowInst:" + adTypeData.inst_type);
            this.interstitialShowCount = 0;
            // The network is chosen from inst_type when the timer fires. If that component is
            // null, the show is skipped silently.
            InstantTimer.Instance.Wait(delay, () => {
                switch (adTypeData.inst_type) {
                    case "imobile":
                        if (imobileInst != null) imobileInst.Show();
                        break;
                    case "admob":
                        if (admobInst != null) admobInst.Show();
                        break;
                    default:
                        if (nendInst != null) nendInst.Show();
                        break;
                }
            });
        }
    }

    public bool IsVideoAdReady() {
        bool ret = false;
        switch (adTypeData.videoad_type) {
            case "maio":
                ret = MaioManager.Instance.IsReady();
                break;
            default:
                ret = UnityAds.IsReady();
                break;
        }
        // If the current provider is not ready and no swap has happened yet, this switches to the
        // other provider, initialises it and asks again. The flag ends the recursion after one
        // swap. For example, "maio" not ready becomes "unityads", UnityAds.Init runs, and
        // UnityAds.IsReady gives the result.
        if(!ret && !isSwapVideoAd) {
            SwapVideoAdType();
            isSwapVideoAd = true;
            InitVideoAd();
            return IsVideoAdReady();
        }
        return ret;
    }

    public void ShowVideoAd(Action<bool> callback) {
        // Uses videoad_type, which IsVideoAdReady may already have swapped. The callback receives
        // true only when the provider reports a finished video.
        switch (adTypeData.videoad_type) {
            case "maio":
                MaioManager.Instance.Show((result) => {
                    callback.Invoke(result);
                });
                break;
            default:
                UnityAds.Show((result) => {
                    callback.Invoke(result);
                });
                break;
        }
    }

    /// <summary>
    /// JSONファイルのダウンロード
    /// </summary>
    IEnumerator GetJson(System.Action<AdTypeData> callback) {
        using WWW www = new WWW(serverNoticeUrl);

        yield return www;
        // エラーもなく、内容も空ではない場合
        if (www.error == null && IsJson(www.text) && www.text != "[]") {
            AdTypeData data = JsonMapper.ToObject<AdTypeData>(www.text);
            callback.Invoke(data);
        } else {
            Debug.Log(www.error);
            AdTypeData data = new AdTypeData();
            callback.Invoke(data);
        }
    }

    /// <summary>
    /// jsonかどうか
    /// </summary>
    bool IsJson(string input) {
        // This is only a shape check: after trimming, the text must start and end with matching
        // braces or brackets, and its content is not parsed.
        input = input.Trim();
        return (input.StartsWith("{") && input.EndsWith("}"))
            || (input.StartsWith("[") && input.EndsWith("]"));
    }

    /// <summary>
    /// Toggles between "maio" and "unityads". Any other current value becomes "maio".
    /// </summary>
    void SwapVideoAdType() {
        string type = adTypeData.videoad_type;
        if(type == "maio") {
            type = "unityads";
        } else {
            type = "maio";
        }
        adTypeData.videoad_type = type;
    }
}
