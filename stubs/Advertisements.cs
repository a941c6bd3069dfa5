// Stand-in for Unity Ads (ad network; not rebuilt). A test may set isSupported and the result
// that Show gives; the example leaves them as they are.
using System;

namespace UnityEngine.Advertisements {

    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        public static bool isSupported = true;
        public static bool allowPrecache;
        public static bool isInitialized;
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId) {
            isInitialized = isSupported;
        }

        public static bool isReady() {
            return isInitialized;
        }

        public static void Show(string zoneId, ShowOptions options) {
            Debug.Log("[Unity Ads] video " + result);
            options.resultCallback(result);
        }
    }
}
