// Stand-in for maio's Java bridge (ad network; not rebuilt), to which AndroidJavaClass hands
// CallStatic. show() plays the video on the next frame and calls back the object named at init by
// SendMessage, as Unity's native bridge does. A test may set ready, fails and skips (closed before
// the end).
using UnityEngine;

namespace maiounitysample.maiounitylibrary {

    public static class MaioBridge {
        public static bool ready = true;
        public static bool fails;
        public static bool skips;
        public static string gameObjectName;

        public static void init(string mediaId, string gameObjectName) {
            MaioBridge.gameObjectName = gameObjectName;
        }

        public static bool canShow() {
            return ready && gameObjectName != null;
        }

        public static void show() {
            Host.NextFrame(() => {
                GameObject target = GameObject.Find(gameObjectName);
                if (fails) {
                    target.SendMessage("OnFailedEventHandler", "video failed");
                } else if (!skips) {
                    Debug.Log("[maio] video played to the end");
                    target.SendMessage("OnFinishedAdEventHandler", "false");
                }
                target.SendMessage("OnClosedAdEventHandler", "zone");
            });
        }
    }
}
