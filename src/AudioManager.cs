/*
 * One AudioManager is created on first access to Instance, on a new object with its own
 * AudioSource, which PauseBgm and ResumeBgm pause and resume.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    /// <summary>
    /// Lazily creates a host object with the game's BGM source.
    /// </summary>
    static AudioManager _instance = null;
    public static AudioManager Instance {
        get {
            // Destroyed objects compare equal to null, so a new one is made after the scene is
            // emptied.
            if(_instance == null) {
                _instance = new GameObject("AudioManager").AddComponent<AudioManager>();
                _instance.bgmSource = _instance.gameObject.AddComponent<AudioSource>();
            }
            return _instance;
        }
    }

    public AudioSource bgmSource;

    public void PauseBgm() {
        bgmSource.Pause();
    }

    public void ResumeBgm() {
        bgmSource.UnPause();
    }
}
