/*
 * A single InstantTimer, created on first access to Instance, runs delayed actions as coroutines
 * on its own object, so frames must keep running for them to fire.
 */
using UnityEngine;
using System.Collections;
using System;

public class InstantTimer : MonoBehaviour {

    static InstantTimer _instance = null;
    public static InstantTimer Instance {
        get {
            if(_instance == null) {
                _instance = new GameObject("InstantTimer").AddComponent<InstantTimer>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Calls action once sec seconds of frame time have passed.
    /// </summary>
    public void Wait(float sec, Action action) {
        StartCoroutine(WaitCoroutine(sec, action));
    }

    IEnumerator WaitCoroutine(float sec, Action action) {
        // Emptying the scene drops the coroutine, and the action is then never called.
        yield return new WaitForSeconds(sec);
        action.Invoke();
    }
}
