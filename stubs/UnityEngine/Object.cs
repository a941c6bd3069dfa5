// Stand-in for the Unity engine (not rebuilt): the scene's objects and components, with only the
// members that the scripts and the other stand-ins call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Puts a copy of a GameObject and its components into the scene.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
            copy.SetActive(source.activeSelf);
            Debug.Log("[Unity] Instantiate " + copy.name);
            return copy as T;
        }

        /// <summary>
        /// As in Unity, an object destroyed with its scene compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) {
            return (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) {
        }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) {
                scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// Finds an active object of the scene by name.
        /// </summary>
        public static GameObject Find(string name) {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value) {
            foreach (Component component in components.ToList()) {
                Host.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.GetComponent<Transform>(); }
        }

        internal Component CopyTo(GameObject owner) {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;

        /// <summary>
        /// Runs the routine to its first yield; the frames go on with the rest.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            Host.Step(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
    }
}
