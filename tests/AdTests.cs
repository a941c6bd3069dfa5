/*
 * Checks AdManager's ad calls end to end: each test starts a scene with a notice JSON through the
 * base class's Start, runs frames, and asserts on the captured log.
 */
using UnityEngine;
using Xunit;

public class AdTests : SceneTest {
    [Fact]
    public void AdmobBannerShowsOnceLoadedAndHidesOnlyWhenShowing() {
        Start("""{"banner_type":"admob"}""");
        AdmobBanner banner = GameObject.Find("admob banner(Clone)").GetComponent<AdmobBanner>();
        // After one frame the banner's load is still queued for the next frame, so no banner line
        // is expected yet.
        Program.RunFrames(Program.FrameTime);
        banner.HideBanner();
        Assert.DoesNotContain("[AdMob] banner YOUR_ADMOB_BANNER_ID", log.ToString());
        Program.RunFrames(Program.FrameTime);
        banner.HideBanner();
        Assert.Contains("[AdMob] banner YOUR_ADMOB_BANNER_ID shown\n[AdMob] banner YOUR_ADMOB_BANNER_ID hidden", log.ToString());
    }

    [Theory]
    [InlineData("nend", "[nend] interstitial YOUR_NEND_INST_SPOT_ID shown")]
    [InlineData("imobile", "[i-mobile] full-screen ad YOUR_IMOBILE_INST_SPOT_ID shown")]
    [InlineData("admob", "[AdMob] interstitial YOUR_ADMOB_INST_ID shown")]
    public void ShowInstShowsOnEveryPerCountthCallAfterTheDelay(string type, string shown) {
        Start("{\"inst_type\":\"" + type + "\"}");
        Program.RunFrames(1);
        adManager.ShowInst(3, 1);
        adManager.ShowInst(3, 1);
        adManager.ShowInst(3, 1);
        // 0.9 s of frame time is 29 frames, 0.906 s, still short of the 1 s delay; the 0.2 s that
        // follows adds 7 frames, reaching 1.125 s.
        Program.RunFrames(0.9f);
        Assert.Equal(0, Count(shown));
        Program.RunFrames(0.2f);
        Assert.Equal(1, Count(shown));
        Program.RunFrames(1);
        // The second show is expected within one second of frame time after this call.
        adManager.ShowInst(1);
        Program.RunFrames(1);
        Assert.Equal(2, Count(shown));
    }

    [Theory]
    [InlineData("", "")]
    [InlineData("native", "[Unity] Instantiate native dialog panel(Clone)\n")]
    [InlineData("imobile", "[i-mobile] full-screen ad YOUR_IMOBILE_SPOT_ID shown\n")]
    public void ShowDilaogAdShowsTheAdOfDialogadType(string type, string shown) {
        Start("{\"dialogad_type\":\"" + type + "\"}");
        Program.RunFrames(1);
        int before = log.ToString().Length;
        adManager.ShowDilaogAd(0);
        adManager.ShowDilaogAd(100);
        Assert.Equal(shown, log.ToString().Substring(before));
    }
}
