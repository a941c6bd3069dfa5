/*
 * Checks video ads for unityads and maio. The callback must say whether the video was watched to
 * the end, background music must resume afterwards, and an error dialog must appear only on
 * failure. Initialization must run once. IsVideoAdReady may switch to the other network one time
 * only.
 */
using UnityEngine.Advertisements;
using maiounitysample.maiounitylibrary;
using Xunit;

public class VideoTests : SceneTest {
    [Theory]
    [InlineData("unityads", false)]
    [InlineData("maio", false)]
    [InlineData("unityads", true)]
    [InlineData("maio", true)]
    public void ShowVideoAdCallsBackWhetherTheVideoWasWatchedToTheEnd(string type, bool fails) {
        // Failure is a Skipped result for unityads and the fails flag for maio; the test sets both
        // and only the configured network matters.
        Advertisement.result = fails ? ShowResult.Skipped : ShowResult.Finished;
        MaioBridge.fails = fails;
        Start("{\"videoad_type\":\"" + type + "\"}");
        Assert.True(adManager.IsVideoAdReady());
        bool? watched = null;
        adManager.ShowVideoAd((result) => watched = result);
        // Only maio pauses the music while its video plays.
        Assert.Equal(type != "maio", AudioManager.Instance.bgmSource.isPlaying);
        Program.RunFrames(Program.FrameTime);
        Assert.Equal(!fails, watched);
        Assert.True(AudioManager.Instance.bgmSource.isPlaying);
        Assert.Equal(fails ? 1 : 0, Count("Dialog:動画再生中にエラーが発生しました"));
        Assert.Equal(1, Count("InitVideoAd:"));
    }

    [Fact]
    public void MaioReportsALaterVideoClosedBeforeTheEndAsNotWatched() {
        Start("""{"videoad_type":"maio"}""");
        bool? watched = null;
        adManager.ShowVideoAd((result) => watched = result);
        Program.RunFrames(Program.FrameTime);
        Assert.True(watched);
        // skips makes the next maio video close before the end.
        MaioBridge.skips = true;
        adManager.ShowVideoAd((result) => watched = result);
        Program.RunFrames(Program.FrameTime);
        Assert.False(watched);
    }

    [Fact]
    public void IsVideoAdReadySwitchesToTheOtherNetworkOnce() {
        // Unity Ads unsupported forces the switch to maio. Once maio is also not ready, readiness
        // is false and the init count stays 2, so it never switches back. Showing then reports
        // false at once with the load-failure dialog.
        Advertisement.isSupported = false;
        Start("""{"videoad_type":"unityads"}""");
        Assert.True(adManager.IsVideoAdReady());
        Assert.Contains("InitVideoAd:maio", log.ToString());
        MaioBridge.ready = false;
        Assert.False(adManager.IsVideoAdReady());
        Assert.Equal(2, Count("InitVideoAd:"));
        bool? watched = null;
        adManager.ShowVideoAd((result) => watched = result);
        Assert.False(watched);
        Assert.Contains("Dialog:動画の読み込みに失敗しました", log.ToString());
    }
}
