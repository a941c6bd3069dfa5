// Stand-in for the Unity engine (not rebuilt): the small types and services that the scripts call.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Screen {
        public static int width, height;
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Texture : Object {
    }

    public class Texture2D : Texture {
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class AudioSource : Component {
        public bool isPlaying { get; private set; } = true;

        public void Pause() {
            isPlaying = false;
            Debug.Log("[Unity] audio paused");
        }

        public void UnPause() {
            isPlaying = true;
            Debug.Log("[Unity] audio resumed");
        }
    }

    /// <summary>
    /// Hands CallStatic on to the C# stand-in of the Java class, a type of the same full name.
    /// </summary>
    public class AndroidJavaClass : IDisposable {
        readonly Type type;

        public AndroidJavaClass(string className) {
            type = Type.GetType(className);
        }

        public void CallStatic(string methodName, params object[] args) {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args) {
            return (T)type.GetMethod(methodName).Invoke(null, args);
        }

        /// <summary>
        /// Holds no Java reference here, so there is nothing to release.
        /// </summary>
        public void Dispose() {
        }
    }

    /// <summary>
    /// A real HTTP GET of url: error is null on success, and a message on a failed connection or a
    /// status that is not 2xx.
    /// </summary>
    public class WWW : IDisposable {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> body;

        public WWW(string url) {
            body = Get(url);
        }

        static async Task<string> Get(string url) {
            using HttpResponseMessage response = await client.GetAsync(url);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        public bool isDone {
            get { return body.IsCompleted; }
        }

        public string text {
            get { return body.IsCompletedSuccessfully ? body.Result : ""; }
        }

        public string error {
            get { return body.IsFaulted ? body.Exception.InnerException.Message : null; }
        }

        /// <summary>
        /// The shared HttpClient holds the connection, so there is nothing to release.
        /// </summary>
        public void Dispose() {
        }
    }
}
