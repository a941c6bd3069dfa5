/*
 * Checks the native ad panels. The nativead_type setting decides which panels stay active. The
 * i-mobile panel fades its background in, scales its image, and cuts the served title. The nend
 * panel types its title in and shortens it. The nend panel also reloads on a hide-then-reload
 * timer. Tests that follow an animation call Build, not Start, so they can watch frames from
 * before the fetch completes.
 */
using Xunit;

public class NativeAdTests : SceneTest {
    /// <summary>
    /// "action" is neither nend nor imobile, so both panels must be turned off.
    /// </summary>
    [Theory]
    [InlineData("nend", false, true)]
    [InlineData("imobile", true, false)]
    [InlineData("action", false, false)]
    public void SetNativeAdKeepsOnlyThePanelsOfNativeadType(string type, bool imobileKept, bool nendKept) {
        Start("{\"nativead_type\":\"" + type + "\"}");
        Assert.Equal(imobileKept, imobilePanel.gameObject.activeSelf);
        Assert.Equal(nendKept, nendPanel.gameObject.activeSelf);
    }

    [Fact]
    public void IMobileNativeAdShowsTheFirstServedAdWithItsTitleCut() {
        Build("""{"nativead_type":"imobile"}""");
        // For one FrameTime the background stays hidden, then it is expected within 30 frames; the
        // title is still empty at that point.
        Program.RunFrames(Program.FrameTime);
        Assert.False(imobilePanel.bgImage.gameObject.activeSelf);
        Program.RunFrames(30, () => imobilePanel.bgImage.gameObject.activeSelf);
        Assert.Equal("", imobilePanel.AdTitle.text);
        Program.RunFrames(Program.FrameTime * 2);
        // Two FrameTimes later the image is still scaling in, its x scale somewhere between 0 and
        // 0.5.
        Assert.InRange(imobilePanel.AdImage.transform.localScale.x, 0, 0.5f);
        Program.RunFrames(30, () => Program.Fetched(adManager));
        Program.RunFrames(2);
        // The served title "Puppy Care Guide for Busy Owners" (see the log line below) is shown as
        // "Puppy Care …".
        Assert.Equal("Puppy Care …", imobilePanel.AdTitle.text);
        Assert.Equal("Daily walks made easy", imobilePanel.AdDescription.text);
        Assert.Equal("Sponsored by Paws", imobilePanel.AdSponcered.text);
        Assert.NotNull(imobilePanel.AdImage.texture);
        Assert.Equal(1, imobilePanel.AdImage.transform.localScale.y);
        Assert.Contains("[i-mobile] native ad Puppy Care Guide for Busy Owners opens on a click of imobile native bg", log.ToString());
    }

    [Fact]
    public void NendNativeAdShowsTheLoadedAdWithItsTitleTypedIn() {
        Build("""{"nativead_type":"nend"}""");
        Program.RunFrames(0.9f);
        Assert.False(nendPanel.viewObj.activeSelf);
        Program.RunFrames(30, () => nendPanel.viewObj.activeSelf);
        // The full title shows on load, then is retyped: "D" after 0.25 s, and after 2 s more the
        // ten characters "Dog Traini" plus an ellipsis.
        Assert.Equal("Dog Training Tips for Beginners", nendPanel.titleText.text);
        Program.RunFrames(0.25f);
        Assert.Equal("D", nendPanel.titleText.text);
        Program.RunFrames(2);
        Assert.Equal("Dog Traini…", nendPanel.titleText.text);
    }

    [Fact]
    public void NendNativeAdReloadsAfterHideSecAndReloadSecUpToFourLoads() {
        Start("""{"nativead_type":"nend"}""");
        // Timeline: the view hides 1.1 s after the first load. There is still one load at 2.9 s
        // and a second by 3.1 s, so a reload comes hideSec + reloadSec = 3 s after a load. Thirty
        // more seconds reach only four loads, so reloading stops at four and the last ad stays
        // visible.
        nendPanel.isTimerHide = true;
        nendPanel.hideSec = 1;
        nendPanel.reloadSec = 2;
        Program.RunFrames(30, () => Count("[nend] native ad loaded") == 1);
        Program.RunFrames(1.1f);
        Assert.False(nendPanel.viewObj.activeSelf);
        Program.RunFrames(1.8f);
        Assert.Equal(1, Count("[nend] native ad loaded"));
        Program.RunFrames(0.2f);
        Assert.Equal(2, Count("[nend] native ad loaded"));
        Program.RunFrames(30);
        Assert.Equal(4, Count("[nend] native ad loaded"));
        Assert.True(nendPanel.viewObj.activeSelf);
    }
}
