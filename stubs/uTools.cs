// A small working replacement for the uTools tween library, which no registry serves: only the
// scale tween, on the easeOutBounce curve.
using UnityEngine;

namespace uTools {

    public enum EaseType { easeOutBounce }

    public enum PlayDirection { Forward }

    public class uTweenScale : MonoBehaviour {
        public float duration = 1;
        public Vector3 from, to;
        public EaseType easeType;
        float elapsed;
        bool playing;

        public void Reset() {
            elapsed = 0;
            playing = false;
        }

        public void Play(PlayDirection direction) {
            playing = true;
        }

        /// <summary>
        /// Scales the transform from from to to over duration.
        /// </summary>
        void Update() {
            if (!playing) return;
            elapsed += Time.deltaTime;
            float t = EaseOutBounce(System.Math.Min(elapsed / duration, 1));
            transform.localScale = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
            playing = elapsed < duration;
        }

        static float EaseOutBounce(float t) {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
            if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
            return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
        }
    }
}
