/*
 * Fills a native ad panel with data fetched for an inline spot after an optional delay. The
 * background stays hidden from Awake until the SDK callback delivers data. Update accumulates time
 * and calls Init once initDelaySec has passed. The callback copies the title, description, sponsor
 * text and image into the UI. It can also run a bounce scale on the image and a typewriter effect
 * on the title, and it makes the image clickable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using uTools;
using System;

public class IMobileNativeAd : MonoBehaviour {

    //BannerBG
    public Image bgImage;
    //サイズ小さくすると画面が重なって見えない
    public int maxTitleLen = 12;

    //Text
    public Text AdTitle;
    public Text AdDescription;
    public Text AdSponcered;
    public RawImage AdImage;
    public uTweenScale adImageUtScale;
    public bool isUseImageEffect = false;
    public bool isUseTextEffect = false;

    public float initDelaySec = 0;

    //スポットIDなど
    public IMobileAdIds iOSIMobileAdIds;
    public IMobileAdIds AnIMobileAdIds;
    private IMobileAdIds ids = new IMobileAdIds();

    bool isInit = false;

    float initDelayTimer = 0;

    void Awake() {
        bgImage.gameObject.SetActive(false);
    }

    void Update() {
        //初回以降スキップ
        if (isInit) return;
        initDelayTimer += Time.deltaTime;
        // With initDelaySec at 0, Init runs on the first Update.
        if (initDelayTimer >= initDelaySec) Init();
    }

    void Init() {
        isInit = true;
        ids = AnIMobileAdIds;

        IMobileSdkAdsUnityPlugin.registerInline(ids.partnerId, ids.mediaId, ids.spotId);
        IMobileSdkAdsUnityPlugin.start(ids.spotId);
        //コールバック設定する、かしないかで広告の情報を聞ける
        Action<IMobileNativeAdObject[]> callback = (IMobileNativeAdObject[] adArray) => {
            // Only the first ad in the returned array is used.
            IMobileNativeAdObject ad = adArray[0];

            //取得できたら広告を出す
            bgImage.gameObject.SetActive(true);

            string title = ad.AdTitle;
            // A title longer than maxTitleLen is cut to maxTitleLen − 1 characters plus an
            // ellipsis. With 12, that gives 11 characters and "…".
            if (title.Length > maxTitleLen) {
                title = title.Substring(0, maxTitleLen - 1);
                title += "…";
            }
            AdTitle.text = title;
            AdDescription.text = ad.AdDescription;
            AdSponcered.text = ad.AdSponserd;
            AdImage.texture = ad.AdImage;

            if (isUseImageEffect) {
                PlayImageUtScale();
            }
            if (isUseTextEffect) {
                // The typewriter reads AdTitle.text, so it has to start after the title is
                // assigned above.
                StartCoroutine(PlayTextAnimation());
            }

            ad.setClickListener(AdImage.gameObject);
        };

        IMobileSdkAdsUnityPlugin.getNativeAdData(ids.spotId, callback);
    }

    void PlayImageUtScale() {
        if(adImageUtScale != null) {
            adImageUtScale.Reset();
            // Scales the image from zero to full size over 0.7 seconds with a bounce ease.
            adImageUtScale.duration = 0.7f;
            adImageUtScale.from = new Vector3(0,0,0);
            adImageUtScale.to = new Vector3(1,1,1);
            adImageUtScale.easeType = EaseType.easeOutBounce;
            adImageUtScale.Play(PlayDirection.Forward);
        }
    } 

    IEnumerator PlayTextAnimation() {
        float timer = 0;
        int textNum = 1;
        string allText = AdTitle.text;

        AdTitle.text = "";

        while (true) {
            timer += Time.deltaTime;
            // One more character appears each time 0.1 seconds have built up, so a 12-character
            // title takes at least about 1.2 seconds.
            if (timer > 0.1f) {
                AdTitle.text = allText.Substring(0, textNum);
                timer = 0;
                textNum++;
                if (textNum > allText.Length) {
                    break;
                }
            }
            yield return null;
        }
    }

}
