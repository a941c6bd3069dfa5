// Stand-in for the nend SDK's Unity plugin (ad network; not rebuilt): the interstitial, the logger
// and the native ad parts that the scripts call. The host's part sets what a native ad serves.
using System;
using UnityEngine;
using NendUnityPlugin.AD.Native.Utils;

namespace NendUnityPlugin.AD {

    public static class NendAdLogger {
        public enum NendAdLogLevel { ON }

        public static NendAdLogLevel LogLevel;
    }

    public class NendAdInterstitial : MonoBehaviour {
        static NendAdInterstitial instance;
        string loadedSpotId;

        public static NendAdInterstitial Instance {
            get {
                if (instance == null) {
                    instance = new GameObject("NendAdInterstitial").AddComponent<NendAdInterstitial>();
                }
                return instance;
            }
        }

        public void Load(string apiKey, string spotId) {
            loadedSpotId = spotId;
        }

        /// <summary>
        /// Shows only a loaded spot.
        /// </summary>
        public void Show() {
            if (loadedSpotId != null) {
                Debug.Log("[nend] interstitial " + loadedSpotId + " shown");
            }
        }
    }
}

namespace NendUnityPlugin.AD.Native {

    /// <summary>
    /// LoadAd loads the served ad into view, then raises loaded, which the scene wires.
    /// </summary>
    public class NendAdNative : MonoBehaviour {
        public string servedTitle;
        public NendAdNativeView view;
        public Action loaded;

        public void LoadAd() {
            Debug.Log("[nend] native ad loaded: " + servedTitle);
            view.Loaded = true;
            view.adTitle = servedTitle;
            loaded.Invoke();
        }
    }

    public class NendAdNativeView : MonoBehaviour {
        public NendAdNativeText titleText;
        public bool Loaded;
        internal string adTitle;

        public void RenderAd() {
            titleText.text = adTitle;
        }
    }
}

namespace NendUnityPlugin.AD.Native.Utils {

    public class NendAdNativeText : MonoBehaviour {
        public string text;
    }
}
