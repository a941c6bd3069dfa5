/*
 * Checks how the served ad-type setting picks the networks. A full setting names one network for
 * each ad kind and gets exactly those. A setting that is missing, not a JSON object, or not JSON
 * at all must fall back to the same defaults: nend banner and interstitial, initialized
 * Advertisement, and no native panel active.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using maiounitysample.maiounitylibrary;
using Xunit;

public class FetchTests : SceneTest {
    [Fact]
    public void StartCreatesTheNetworksThatTheSettingNames() {
        // Each of the five keys names a different network, so each assertion below can only pass
        // if its own key was read.
        Start("""{"banner_type":"imobile","inst_type":"admob","videoad_type":"maio","nativead_type":"nend","dialogad_type":"native"}""");
        Program.RunFrames(1);
        Assert.Contains("InitBanner:imobile", log.ToString());
        Assert.Contains("banner_type:imobile inst_type:admob videoad_type:maio nativead_type:nend dialogad_type:native", log.ToString());
        Assert.Contains("[i-mobile] AdTypeBanner at AdAlignCenter AdValignBottom YOUR_IMOBILE_BANNER_SPOT_ID shown", log.ToString());
        Assert.Null(GameObject.Find("nend banner(Clone)"));
        Assert.NotNull(GameObject.Find("admob interstitial(Clone)"));
        // With videoad_type maio the Maio bridge is the video network, so Advertisement must stay
        // uninitialized.
        Assert.True(MaioBridge.canShow());
        Assert.False(Advertisement.isInitialized);
        Assert.True(nendPanel.gameObject.activeSelf);
        Assert.False(imobilePanel.gameObject.activeSelf);
    }

    /// <summary>
    /// null means no server answers (see Build), "[]" parses but is no object, and "not json" fails
    /// to parse; all three must give the same defaults.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("[]")]
    [InlineData("not json")]
    public void StartFallsBackToANewAdTypeDataWithoutASetting(string setting) {
        Start(setting);
        Assert.NotNull(GameObject.Find("nend banner(Clone)"));
        Assert.NotNull(GameObject.Find("nend interstitial(Clone)"));
        Assert.True(Advertisement.isInitialized);
        Assert.False(nendPanel.gameObject.activeSelf);
        Assert.False(imobilePanel.gameObject.activeSelf);
    }
}
