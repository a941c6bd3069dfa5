// The host's part of a Unity player for the ad scripts: builds the scene, runs its frames and makes
// the game's calls once. Usage: Example NOTICE_URL
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using NendUnityPlugin.AD.Native;
using NendUnityPlugin.AD.Native.Utils;
using uTools;

public static class Program {
    /// <summary>
    /// One frame lasts 1/32 s, exact in binary, so the frame-time sums in RunFrames carry no
    /// rounding; RunFrames(30) runs at most 960 frames.
    /// </summary>
    public const float FrameTime = 1 / 32f;

    public static void Main(string[] args) {
        // The notice URL must be the first argument; with none, args[0] throws
        // IndexOutOfRangeException before anything is built.
        AdManager adManager = BuildScene(args[0]);
        // The panels are read from index 0, where BuildScene put the panel object, before any
        // frame runs, because Fetched takes an emptied list as the sign of an answer and index 0
        // of an empty list would throw.
        IMobileNativeAd imobilePanel = adManager.imobileNativeAdObjList[0].GetComponent<IMobileNativeAd>();
        NendNativeAd nendPanel = adManager.nendNativeAdObjList[0].GetComponent<NendNativeAd>();
        // If the fetch never answers, the loop still ends after 960 frames and the calls below run
        // anyway.
        RunFrames(30, () => Fetched(adManager));
        adManager.ShowInst(1, 1);
        adManager.ShowDilaogAd(100);
        Debug.Log("IsVideoAdReady:" + adManager.IsVideoAdReady());
        adManager.ShowVideoAd((result) => Debug.Log("ShowVideoAd watched to the end:" + result));
        // Three more seconds of frame time, 96 frames, let work that the calls above left for
        // later frames or short delays finish before the panels are read.
        RunFrames(3);
        Debug.Log("i-mobile native panel: " + (imobilePanel.bgImage.gameObject.activeSelf
            ? imobilePanel.AdTitle.text + " / " + imobilePanel.AdDescription.text + " / " + imobilePanel.AdSponcered.text : "hidden"));
        // viewObj is made inactive in BuildScene, so this prints hidden unless something activates
        // it during the frames.
        Debug.Log("nend native panel: " + (nendPanel.viewObj.activeSelf ? nendPanel.titleText.text : "hidden"));
    }

    /// <summary>
    /// Once the fetch has answered, AdManager has pruned at least one of its native ad lists.
    /// </summary>
    public static bool Fetched(AdManager adManager) {
        // Each list starts with two objects, so this stays false until one list has been emptied.
        return adManager.nendNativeAdObjList.Count == 0 || adManager.imobileNativeAdObjList.Count == 0;
    }

    /// <summary>
    /// Runs frames until done or seconds of frame time have passed, each after a short real pause so
    /// that the fetch can answer.
    /// </summary>
    public static void RunFrames(float seconds, Func<bool> done = null) {
        // With done null, ?? false keeps the loop going for the full time. Example: seconds 0.9
        // runs 29 frames, since 28 × 0.03125 = 0.875 is below 0.9 and 0.90625 is not; seconds
        // equal to FrameTime runs exactly one.
        for (float time = 0; time < seconds && !(done?.Invoke() ?? false); time += FrameTime) {
            Host.RunFrame(FrameTime);
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// The game's scene: AdManager with its prefabs, and one native ad panel of each network in its
    /// lists, with the ads that the networks serve.
    /// </summary>
    public static AdManager BuildScene(string serverNoticeUrl) {
        // Made with new GameObject, AdManager joins the scene and gets Awake, Start and Update
        // from the first frame; the prefabs below stay out of the scene and run nothing.
        AdManager adManager = new GameObject("AdManager").AddComponent<AdManager>();
        adManager.serverNoticeUrl = serverNoticeUrl;
        adManager.nendBannerPrefab = Host.Prefab("nend banner");
        // Components and ids are set on the prefab first, because Instantiate copies each
        // component field by field, so the ids reach every clone.
        NendInterstitial nendInst = Host.Prefab("nend interstitial").AddComponent<NendInterstitial>();
        nendInst.AnNendIds = new NendAdIds { API_KEY = "YOUR_NEND_API_KEY", SPOT_ID = "YOUR_NEND_INST_SPOT_ID" };
        adManager.nendInstPrefab = nendInst.gameObject;
        IMobileBanner imobileBanner = Host.Prefab("imobile banner").AddComponent<IMobileBanner>();
        imobileBanner.AnIMobileAdIds = IMobileIds("YOUR_IMOBILE_BANNER_SPOT_ID");
        adManager.imobileBannerPrefab = imobileBanner.gameObject;
        IMobileInterstitial imobileInst = Host.Prefab("imobile interstitial").AddComponent<IMobileInterstitial>();
        imobileInst.AnIMobileAdIds = IMobileIds("YOUR_IMOBILE_INST_SPOT_ID");
        adManager.imobileInstPrefab = imobileInst.gameObject;
        AdmobBanner admobBanner = Host.Prefab("admob banner").AddComponent<AdmobBanner>();
        admobBanner.anAdId = "YOUR_ADMOB_BANNER_ID";
        adManager.admobBannerPrefab = admobBanner.gameObject;
        AdmobInterstitial admobInst = Host.Prefab("admob interstitial").AddComponent<AdmobInterstitial>();
        admobInst.anAdId = "YOUR_ADMOB_INST_ID";
        adManager.admobInstPrefab = admobInst.gameObject;
        adManager.initNativeAdPrefab = Host.Prefab("native dialog panel");

        IMobileNativeAd imobilePanel = new GameObject("imobile native panel").AddComponent<IMobileNativeAd>();
        GameObject imobileBg = new GameObject("imobile native bg");
        imobilePanel.bgImage = imobileBg.AddComponent<Image>();
        imobilePanel.AdTitle = imobileBg.AddComponent<Text>();
        imobilePanel.AdDescription = imobileBg.AddComponent<Text>();
        imobilePanel.AdSponcered = imobileBg.AddComponent<Text>();
        imobilePanel.AdImage = imobileBg.AddComponent<RawImage>();
        imobilePanel.adImageUtScale = imobileBg.AddComponent<uTweenScale>();
        imobilePanel.isUseImageEffect = true;
        imobilePanel.isUseTextEffect = true;
        imobilePanel.initDelaySec = 0.5f;
        imobilePanel.AnIMobileAdIds = IMobileIds("YOUR_IMOBILE_NATIVE_SPOT_ID");
        // Keyed by the panel's own spot id; getNativeAdData hands these ads over only once that
        // spot is registered and started.
        IMobileSdkAdsUnityPlugin.nativeAds["YOUR_IMOBILE_NATIVE_SPOT_ID"] = new[] { new IMobileNativeAdObject {
            AdTitle = "Puppy Care Guide for Busy Owners", AdDescription = "Daily walks made easy", AdSponserd = "Sponsored by Paws", AdImage = new Texture2D() } };
        adManager.imobileNativeAdObjList.AddRange(new[] { imobilePanel.gameObject, imobileBg });

        NendNativeAd nendPanel = new GameObject("nend native panel").AddComponent<NendNativeAd>();
        nendPanel.viewObj = new GameObject("nend native view");
        nendPanel.viewObj.SetActive(false);
        nendPanel.nendAdNative = nendPanel.gameObject.AddComponent<NendAdNative>();
        // The chained assignments make the panel and NendAdNative share one view and one text
        // component, so the title that RenderAd writes is the one the panel's titleText holds.
        nendPanel.nendAdNativeView = nendPanel.nendAdNative.view = nendPanel.viewObj.AddComponent<NendAdNativeView>();
        nendPanel.titleText = nendPanel.nendAdNativeView.titleText = nendPanel.viewObj.AddComponent<NendAdNativeText>();
        // LoadAd invokes loaded without a null check, so it must be wired before any LoadAd call.
        nendPanel.nendAdNative.loaded = nendPanel.OnLoaded;
        nendPanel.nendAdNative.servedTitle = "Dog Training Tips for Beginners";
        adManager.nendNativeAdObjList.AddRange(new[] { nendPanel.gameObject, nendPanel.viewObj });
        return adManager;
    }

    static IMobileAdIds IMobileIds(string spotId) {
        return new IMobileAdIds { partnerId = "YOUR_IMOBILE_PARTNER_ID", mediaId = "YOUR_IMOBILE_MEDIA_ID", spotId = spotId };
    }
}
