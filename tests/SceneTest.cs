/*
 * Gives each scene test a fresh empty scene and reset static ad-network flags, and captures
 * Console output into log. Build serves the setting once from a free loopback port, builds the
 * scene against that URL, and picks the first native panel of each kind. Start also waits until
 * the manager reports the fetch done. Count measures how often a text was printed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using maiounitysample.maiounitylibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scene against a listener on 127.0.0.1 serving the setting, with the
/// stand-ins as the example leaves them, and keeps what the run prints.
/// </summary>
public abstract class SceneTest {
    /// <summary>
    /// Console is redirected here in the constructor; tests assert on its text.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();
    protected AdManager adManager;
    protected IMobileNativeAd imobilePanel;
    protected NendNativeAd nendPanel;

    /// <summary>
    /// xUnit creates a new instance for each test, so these statics return to ready and finished
    /// defaults each time. They and Console are process-wide, which is why the assembly disables
    /// parallel test runs.
    /// </summary>
    protected SceneTest() {
        Host.LoadEmptyScene();
        IMobileSdkAdsUnityPlugin.spots.Clear();
        Advertisement.isSupported = true;
        Advertisement.isInitialized = false;
        Advertisement.result = ShowResult.Finished;
        MaioBridge.ready = true;
        MaioBridge.fails = false;
        MaioBridge.skips = false;
        MaioBridge.gameObjectName = null;
        Console.SetOut(log);
    }

    /// <summary>
    /// Builds the scene; with a null setting no server answers at its URL.
    /// </summary>
    protected void Build(string setting) {
        // Port 0 lets the OS pick a free port. The probe is stopped so HttpListener can take that
        // port, or so nothing answers there when setting is null.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        if (setting != null) {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Only one request is answered; a second fetch would get no reply.
            listener.GetContextAsync().ContinueWith(context => {
                context.Result.Response.OutputStream.Write(Encoding.UTF8.GetBytes(setting));
                context.Result.Response.Close();
            });
        }
        adManager = Program.BuildScene(url + "adType_index?appid=toypoodle");
        imobilePanel = adManager.imobileNativeAdObjList[0].GetComponent<IMobileNativeAd>();
        nendPanel = adManager.nendNativeAdObjList[0].GetComponent<NendNativeAd>();
    }

    protected void Start(string setting) {
        Build(setting);
        Program.RunFrames(30, () => Program.Fetched(adManager));
    }

    protected int Count(string text) {
        // Splitting on text yields one more piece than its non-overlapping occurrences, e.g. "a x
        // b x" on "x" gives 3 pieces, so 2.
        return log.ToString().Split(text).Length - 1;
    }
}
