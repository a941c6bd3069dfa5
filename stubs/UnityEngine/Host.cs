// Stand-in for the Unity engine (not rebuilt): the player loop, for the host's part only (the
// example and the tests), which builds the scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Host {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();

        /// <summary>
        /// A prefab runs nothing until Instantiate puts a copy into the scene.
        /// </summary>
        public static GameObject Prefab(string name) {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Destroys every object of the scene and what is pending on it.
        /// </summary>
        public static void LoadEmptyScene() {
            foreach (GameObject obj in GameObject.scene) {
                obj.destroyed = true;
                obj.components.ForEach(c => c.destroyed = true);
            }
            GameObject.scene.Clear();
            coroutines.Clear();
            nextFrame.Clear();
        }

        /// <summary>
        /// Runs one frame as Unity does: what stand-ins left for it, Awake on new MonoBehaviours,
        /// Start before their first Update, Update, then the coroutines that are due. Inactive objects
        /// get none of these.
        /// </summary>
        public static void RunFrame(float deltaTime) {
            Time.deltaTime = deltaTime;
            List<Coroutine> running = coroutines.ToList();
            List<Action> due = nextFrame.ToList();
            nextFrame.Clear();
            due.ForEach(action => Call(action, "Invoke"));
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour c in behaviours.Where(c => !c.awoken && c.gameObject.activeSelf)) {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (MonoBehaviour c in behaviours.Where(c => c.awoken && c.gameObject.activeSelf)) {
                if (!c.started) {
                    c.started = true;
                    Call(c, "Start");
                }
                Call(c, "Update");
            }
            foreach (Coroutine c in running.Where(c => c.owner.gameObject.activeSelf)) {
                if (!(c.routine.Current is WWW www && !www.isDone) && (c.wait -= deltaTime) <= 0) {
                    Step(c);
                }
            }
        }

        /// <summary>
        /// For the stand-ins: runs the action at the start of the next frame.
        /// </summary>
        internal static void NextFrame(Action action) {
            nextFrame.Add(action);
        }

        /// <summary>
        /// Resumes a coroutine; one that ends or throws is dropped, the exception logged.
        /// </summary>
        internal static void Step(Coroutine c) {
            try {
                if (c.routine.MoveNext()) {
                    c.wait = (c.routine.Current as WaitForSeconds)?.seconds ?? 0;
                    return;
                }
            } catch (Exception e) {
                Debug.Log(e);
            }
            coroutines.Remove(c);
        }

        /// <summary>
        /// Calls a method by name, public or not, when the target has it; an exception is logged
        /// and ends only that call.
        /// </summary>
        internal static void Call(object target, string methodName, params object[] args) {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                method?.Invoke(target, args);
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException);
            }
        }
    }
}
