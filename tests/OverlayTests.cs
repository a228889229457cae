/*
 * Drives the host with taps, drags and waits on the card scene and checks what each screen draws,
 * which sounds and animations it logs, and the scale and rotation the model reports. Most tests
 * begin with Start, which waits out loading and taps away the first-run help page, then bring up a
 * card with the card command. Screens are numbered in the order their screen commands ran. Index
 * can search from a given line, which lets a test prove that one logged event comes after another.
 * The two iPad checks pass the 2048x1536 screen size and use that layout's coordinates.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// VELVOVIO_MainGUI's overlay on the card scene, on the phone and the iPad.
public class OverlayTests
{
    /// <summary>
    /// This tap closes the first-run page, as the first test checks.
    /// </summary>
    const string Start = "wait 2; tap 1820 115; ";
    /// <summary>
    /// The same tap both opens and closes the settings panel.
    /// </summary>
    const string Settings = "tap 115 105; ";

    /// <summary>
    /// Matches by suffix, so what must be the whole end of a GUI line; a screen's header line never
    /// matches, because only listed items carry the two-space indent.
    /// </summary>
    static bool Draws(string[] screen, string what) { return screen.Any(l => l.StartsWith("  gui ") && l.EndsWith(" " + what)); }

    [Fact]
    public void FirstRunPageClosesOnTheFrameAndTheVersion()
    {
        var screens = new Host("wait 2; screen; tap 1820 115; wait 0.2; screen").Screens();
        Assert.True(Draws(screens[0], "velvovioImages/Android/helppage"));
        Assert.False(Draws(screens[0], "velvovioImages/kuang"));
        Assert.False(Draws(screens[1], "velvovioImages/Android/helppage"));
        Assert.True(Draws(screens[1], "velvovioImages/kuang"));
        Assert.True(Draws(screens[1], "版本V3.0"));
    }

    [Fact]
    public void SettingsPanelOpensAndClosesAndHoldsTheCardWhileOpen()
    {
        // The first tap on the model comes while the panel is open. The animation check below
        // holds only if that tap started no hd 0, because Index finds the first occurrence.
        Host host = new Host(Start + "card fish2; wait 2.5; " + Settings + "screen; tap fish2_prefab; wait 0.5; " + Settings + "screen; tap fish2_prefab; wait 0.5");
        var screens = host.Screens();
        Assert.True(Draws(screens[0], "velvovioImages/Android/SettingBack1"));
        Assert.True(Draws(screens[0], "velvovioImages/Android/SettingBtnD"));
        Assert.False(Draws(screens[1], "velvovioImages/Android/SettingBack1"));
        // This is where, in the whole output, the screen taken after the panel closed begins.
        int closed = host.Index(screens[1][0]);
        Assert.True(host.Index("animation fish2/fish2_prefab hd 0") > closed);
    }

    [Fact]
    public void SoundEffectsSwitchMutesAndUnmutesTheCardsEffects()
    {
        // The leftward drag on the open panel turns effects off. After the panel is closed and
        // reopened, the rightward drag turns them back on.
        Host host = new Host(Start + "card fish2; wait 2.5; " + Settings + "drag 460 428 360 428; screen; " + Settings + "wait 0.2; " + Settings + "drag 387 428 480 428; " + Settings + "wait 0.2");
        Assert.True(Draws(host.Screens()[0], "velvovioImages/Android/WhiteBack"));
        int muted = host.Index("sound fish2/audio/dj 0 muted");
        Assert.True(muted > 0);
        // The search for unmuted starts at the muted line, so it must come later.
        Assert.True(host.Index("sound fish2/audio/dj 0 unmuted", muted) > muted);
    }

    [Fact]
    public void LanguageSoundAndCaptionButtonsChangeWhatTheCardSaysAndShows()
    {
        // Taps in turn: change language, turn speech off and play, turn it on and play, hide the
        // caption, then show it again and change language back.
        Host host = new Host(Start + "card fish2; wait 2.5; screen; tap 357 918; wait 0.2; screen; tap 130 920; tap fish2_prefab; wait 2; tap 130 920; tap fish2_prefab; wait 2; tap 120 700; wait 0.2; screen; tap 120 700; tap 482 918; wait 0.2; screen");
        var screens = host.Screens();
        Assert.Equal("fish", Host.Caption(screens[0]));
        Assert.Equal("鱼", Host.Caption(screens[1]));
        int silent = host.Index("animation fish2/fish2_prefab hd 0");
        int spoken = host.Index("animation fish2/fish2_prefab hd 1");
        // Between the first hd 0 and the first hd 1, no spoken line may sound in either language.
        Assert.DoesNotContain(host.Lines.Skip(silent).Take(spoken - silent), l => l.StartsWith("sound fish2/audio/cn") || l.StartsWith("sound fish2/audio/en"));
        Assert.True(host.Index("sound fish2/audio/cn fish2 cn", spoken) > spoken);
        // Null means no label was drawn apart from the version label.
        Assert.Null(Host.Caption(screens[2]));
        Assert.Equal("fish", Host.Caption(screens[3]));

        // The same language switch on the iPad layout, where the first-run page closes at another
        // point.
        Host ipad = new Host("wait 2; tap 1952 100; card fish2; wait 0.5; tap 290 1380; wait 0.2; screen", "2048x1536");
        Assert.Equal("鱼", Host.Caption(ipad.Screens()[0]));
    }

    [Fact]
    public void ScaleAndTurnSlidersScaleAndTurnTheSeenModel()
    {
        Host host = new Host(Start + "card fish2; wait 2.5; drag 1850 926 1850 700; screen; drag 1150 1005 900 1005; screen");
        var screens = host.Screens();
        // Values gives the numbers in brackets after the word. The first number of scale and the
        // second of rotation (y) are read.
        float scale = Host.Values(Host.Object(screens[0], "fish2/fish2_prefab"), "scale")[0];
        Assert.InRange(scale, 3.2f, 3.35f);
        Assert.Equal(0, Host.Values(Host.Object(screens[0], "fish2/fish2_prefab"), "rotation")[1]);
        // The horizontal drag turns the model about y without changing the scale the vertical drag
        // set.
        Assert.InRange(Host.Values(Host.Object(screens[1], "fish2/fish2_prefab"), "rotation")[1], 230, 240);
        Assert.Equal(scale, Host.Values(Host.Object(screens[1], "fish2/fish2_prefab"), "scale")[0]);
    }

    [Fact]
    public void HelpPagesOpenPageForwardToSevenAndBackAndClose()
    {
        // Six taps forward from page one reach page seven, and six taps back return to page one.
        string forward = string.Concat(Enumerable.Repeat("tap 1606 1020; ", 6));
        string back = string.Concat(Enumerable.Repeat("tap 308 1020; ", 6));
        var screens = new Host(Start + "tap 1800 115; wait 0.2; screen; " + forward + "wait 0.2; screen; " + back + "wait 0.2; screen; tap 1820 115; wait 0.2; screen").Screens();
        Assert.True(Draws(screens[0], "velvovioImages/Android/p1"));
        Assert.True(Draws(screens[1], "velvovioImages/Android/p7"));
        Assert.Contains(screens[1], l => l.StartsWith("  gui label ") && l.Contains("特别鸣谢"));
        Assert.True(Draws(screens[2], "velvovioImages/Android/p1"));
        Assert.False(Draws(screens[3], "velvovioImages/Android/p1"));
        Assert.True(Draws(screens[3], "velvovioImages/kuang"));
    }

    [Fact]
    public void ScreenshotIsTakenThenHandedToTheAndroidActivity()
    {
        Host host = new Host(Start + "tap 115 275; wait 0.2; screen; wait 2; wait 3.2");
        Assert.True(Draws(host.Screens()[0], "velvovioImages/Android/arlogo"));
        // Single fails unless exactly one screenshot line was printed, and the name must be digits
        // followed by .png.
        string shot = host.Starting("screenshot ").Single().Substring("screenshot ".Length);
        Assert.Matches(new Regex(@"^\d+\.png$"), shot);
        // The Android call must carry that same file name under the app's files folder.
        Assert.Equal("android com.unity3d.player.UnityPlayer.currentActivity.GetCurrentScreen(/data/data/com.velvovio.armagiccards/files/" + shot + ")", host.Starting("android ").Single());
    }

    [Fact]
    public void IpadSettingsPanelAndHelpPagesOpenAndClose()
    {
        // On the iPad the settings images have no Android folder and the help pages come from the
        // pad folder.
        var screens = new Host("wait 2; tap 1952 100; tap 96 86; wait 0.2; screen; tap 761 126; wait 0.2; screen; tap 1924 105; wait 0.2; screen; tap 1944 1452; wait 0.2; screen; tap 1952 100; wait 0.2; screen", "2048x1536").Screens();
        Assert.True(Draws(screens[0], "velvovioImages/SettingBack1"));
        Assert.False(Draws(screens[1], "velvovioImages/SettingBack1"));
        Assert.True(Draws(screens[2], "velvovioImages/pad/p1"));
        Assert.True(Draws(screens[3], "velvovioImages/pad/p2"));
        Assert.False(Draws(screens[4], "velvovioImages/pad/p2"));
        Assert.True(Draws(screens[4], "velvovioImages/kuang"));
    }
}
