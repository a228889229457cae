using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The game cards, the listening games G1, G2 and G3, their score screen and the back key.
public class GameTests
{
    const string Start = "wait 2; tap 1820 115; ";
    const string Round = "wait 4.2; ";

    // The word of the round: the last clip played by the main camera that names one thing.
    static string Word(Host host)
    {
        // The optional "kp " also matches the clips that name a word to find.
        return host.Lines.Select(l => Regex.Match(l, @"^sound Main Camera (?:kp )?(\w+) cn$")).Last(m => m.Success).Groups[1].Value;
    }

    static string BoxShowing(Host host, string word)
    {
        // Runs a "screen" command on the host, so each call adds a screen to its lines.
        string[] screen = Host.Screens(host.Do("screen")).Last();
        // The box whose texture is the word with a zero offset. Single throws when no box, or more
        // than one, shows it.
        return new[] { "Box1", "Box2", "Box3" }.Single(b => Host.Object(screen, b).EndsWith(" texture " + word + " offset (0.00, 0.00)"));
    }

    static string[] Stars(Host host)
    {
        // The stars are read 3 s after the last round, once the score screen is up.
        string[] screen = Host.Screens(host.Do("wait 3; screen")).Last();
        return new[] { "1", "2", "3" }.Select(i => Regex.Match(Host.Object(screen, "JiFen/Star" + i), "texture (star \\w+ \\d)").Groups[1].Value).ToArray();
    }

    [Fact]
    public void GameCardsOpenTheirGamesAndTheCloseButtonsComeBack()
    {
        Host host = new Host(Start + "card G1; wait 2; tap BinOk; wait 1; tap Close; wait 2; tap 1820 115; card G2; wait 2; tap BinClose; wait 2; tap 1820 115; card G3; wait 2; tap BinOk; wait 60; tap JiFClose; wait 2");
        int at = 0;
        // Each search starts at the previous match, so the scenes must load in exactly this order.
        foreach (string scene in new[] { "EnCardTest", "Tweens", "G1", "Tweens", "EnCard", "Tweens", "G2", "Tweens", "EnCard", "Tweens", "G3", "Tweens", "EnCard" })
        {
            at = host.Index("scene " + scene + " loaded", at);
            // A miss gives -1. The assertion stops the test before -1 would become the next start.
            Assert.True(at >= 0, scene);
        }
    }

    [Fact]
    public void G1PlaysFiveRoundsThenScoresTheRightAnswers()
    {
        Host host = Host.Started();
        string[] lines = host.Do(Start + "card G1; wait 2; tap BinOk; " + Round);
        Assert.Contains("sound Main Camera G1 intro cn", lines);
        Assert.Contains("shown Timer", lines);

        lines = host.Do("tap " + BoxShowing(host, Word(host)) + "; wait 0.5");

        Assert.Contains("texture Resault right", lines);
        Assert.Contains("texture Quan1/mark 0", lines);
        Assert.Contains("sound Main Camera right effect", lines);
        Assert.Contains("shown BoxMask", lines);

        host.Do(Round);
        // BoxShowing is called again for each candidate, adding a screen each time.
        string other = new[] { "Box1", "Box2", "Box3" }.First(b => b != BoxShowing(host, Word(host)));
        lines = host.Do("tap " + other + "; wait 0.5");
        Assert.Contains("texture Resault wrong", lines);
        Assert.Contains("texture Quan2/mark 1", lines);

        host.Do(Round);
        // With no tap, the round is only marked wrong between 5 and 6.5 s in.
        Assert.DoesNotContain("texture Quan3/mark 1", host.Do("wait 5"));
        Assert.Contains("texture Quan3/mark 1", host.Do("wait 1.5"));
        host.Do("wait 3.5");

        // Rounds 4 and 5 are answered right, making 3 of 5: two stars open, the third closed.
        for (int i = 0; i < 2; i++) host.Do("tap " + BoxShowing(host, Word(host)) + "; " + Round);
        Assert.Equal(new[] { "star open 1", "star open 2", "star close 3" }, Stars(host));
        Assert.True(host.Has("shown JiFen/JiFClose") && host.Has("shown JiFen/JiFReset"));

        Assert.Contains("sound Main Camera G1 intro cn", host.Do("tap JiFReset; wait 0.5"));
        Assert.Contains("scene G2 loaded", host.Do("tap ToG2; wait 2"));
        host.Finish();
    }

    [Fact]
    public void StarsCountTheRightAnswersFromNoneToAll()
    {
        Host none = Host.Started();
        none.Do(Start + "card G1; wait 2; tap BinOk; wait 60");
        // No taps at all in 60 s gives all three stars closed.
        Assert.Equal(new[] { "star close 1", "star close 2", "star close 3" }, Stars(none));
        none.Finish();

        Host all = Host.Started();
        all.Do(Start + "card G1; wait 2; tap BinOk; " + Round);
        // Five right of five opens all three stars.
        for (int i = 0; i < 5; i++) all.Do("tap " + BoxShowing(all, Word(all)) + "; " + Round);
        Assert.Equal(new[] { "star open 1", "star open 2", "star open 3" }, Stars(all));
        all.Finish();
    }

    [Fact]
    public void ResetInARoundStopsItsSoundsAndTimerAndStartsAfresh()
    {
        Host host = Host.Started();
        host.Do(Start + "card G1; wait 2; tap BinOk; wait 2.5");
        string[] lines = host.Do("tap Reset; wait 2");
        // Reset must stop the camera's sound before printing anything else.
        Assert.Equal("sound Main Camera stopped", lines[0]);
        Assert.Contains("sound Main Camera G1 intro cn", lines);
        // The restarted round shows no box within 2 s.
        Assert.DoesNotContain(lines, l => l.StartsWith("texture Box1 "));

        lines = host.Do("wait 3; tap Reset; wait 0.5; screen");
        Assert.Contains("shown Timer", lines);
        Assert.Contains("sound Main Camera G1 intro cn", lines);
        // A reset after the boxes turned faces Box1 front again (yaw 0).
        Assert.Equal(0, Host.Values(Host.Object(Host.Screens(lines).Last(), "Box1"), "rotation")[1]);
        lines = host.Do("wait 5");
        // The timer restarted, so 5 s after the reset brings no mark and no "wrong". The round's
        // own kp clip plays instead.
        Assert.DoesNotContain(lines, l => l.StartsWith("texture Quan1/mark") || l == "texture Resault wrong");
        Assert.Contains(lines, l => Regex.IsMatch(l, @"^sound Main Camera kp \d cn$"));
        host.Finish();
    }

    [Fact]
    public void G2TheNamedPartAnimatesThenIdlesAndAnotherPartIsWrong()
    {
        Host host = Host.Started();
        host.Do(Start + "card G2; wait 2; tap BinOk; wait 3.2");
        string word = Word(host);
        string[] lines = host.Do("tap " + word + "; wait 2");
        Assert.Contains("texture Resault right", lines);
        int part = System.Array.IndexOf(lines, "animation MainObj " + word);
        // The named part's animation must come before the idle dj 0.
        Assert.True(part >= 0 && System.Array.IndexOf(lines, "animation MainObj dj 0") > part);
        host.Do("wait 0.2");
        word = Word(host);
        // The first part that is not the current word.
        string other = new[] { "ear", "eye", "face", "foot", "hair", "hand", "nose", "tummy" }.First(p => p != word);
        lines = host.Do("tap " + other + "; wait 0.5");
        Assert.Contains("texture Resault wrong", lines);
        Assert.DoesNotContain("animation MainObj " + other, lines);
        host.Finish();
    }

    [Fact]
    public void G3TheTappedFoodLightsUpAndTheCharacterAnswers()
    {
        Host host = Host.Started();
        host.Do(Start + "card G3; wait 2; tap BinOk; wait 3.2");
        string word = Word(host);
        string[] lines = host.Do("tap " + word + "; wait 0.5");
        Assert.Contains("shown " + word + "/light", lines);
        Assert.Contains("animation MainObj hd 0", lines);
        host.Do("wait 2");
        word = Word(host);
        string other = word == "soup" ? "rice" : "soup";
        lines = host.Do("tap " + other + "; wait 0.5");
        Assert.Contains("shown " + other + "/light", lines);
        Assert.Contains("animation MainObj hd 1", lines);
        host.Finish();
    }

    [Fact]
    public void BackKeyQuitsFromAGameAndFromTheCardScene()
    {
        // "quit" must be the very last line, whether it comes from a game or from the card scene.
        Assert.Equal("quit", new Host(Start + "card G3; wait 2; back; wait 1; screen").Lines.Last());
        Assert.Equal("quit", new Host(Start + "back; wait 1; screen").Lines.Last());
    }
}
