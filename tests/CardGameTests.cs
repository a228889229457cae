using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Game3 and GameBf on their cards, and UVAnimation on G2's character.
public class CardGameTests
{
    const string Start = "wait 2; tap 1820 115; ";
    const string Left = "tap 325 475; ";
    const string Right = "tap 525 475; ";

    static string Word(Host host)
    {
        // The backreference keeps only lines whose clip name is repeated as the tag, for example
        // "sound Game3/apple apple en". Last throws if no word has been spoken yet.
        return host.Lines.Select(l => Regex.Match(l, @"^sound Game3/(\w+) \1 en$")).Last(m => m.Success).Groups[1].Value;
    }

    static string Message(string[] lines)
    {
        const string label = "  gui label (50, 200, 50, 20) ";
        // Null when the last screen has no message label. SingleOrDefault throws if there are two.
        return Host.Screens(lines).Last().Where(l => l.StartsWith(label)).Select(l => l.Substring(label.Length)).SingleOrDefault();
    }

    [Fact]
    public void Game3GoWordTouchInTimeWinOrLoseNextRoundAndBack()
    {
        Host host = Host.Started();
        // The screen shows the Go button. Tapping Right then starts the round and its word.
        string[] lines = host.Do(Start + "card Game3; wait 0.5; screen; " + Right + "wait 3.2");
        Assert.Contains(Host.Screens(lines)[0], l => l.EndsWith(") Go"));
        Assert.Contains("sound Game3/audio/begin en Game3 begin en", lines);
        Assert.Equal("win", Message(host.Do("tap " + Word(host) + "; wait 0.3; screen")));

        host.Do(Right + "wait 3.2");
        // Any wrong answer will do. The two words this test knows are apple and banana.
        string other = Word(host) == "apple" ? "banana" : "apple";
        Assert.Equal("lose", Message(host.Do("tap " + other + "; wait 0.3; screen")));

        host.Do(Right + "wait 3.2");
        // With no tap, there is still no message at 4.5 s, and "lose" appears by 5.5 s, so the
        // round times out in between.
        Assert.Null(Message(host.Do("wait 4.5; screen")));
        Assert.Equal("lose", Message(host.Do("wait 1; screen")));

        host.Do(Right + "wait 3.2; tap apple; wait 0.3; " + Right + "wait 3.2");
        lines = host.Do("tap " + Word(host) + "; wait 0.3; screen");
        Assert.Equal("win", Message(lines));
        Assert.Contains(Host.Screens(lines).Last(), l => l.EndsWith(") 再来一局"));

        // Losing the card and finding it again, then tapping Left, must leave neither Back nor Go
        // drawn, only the frame.
        lines = host.Do("card; card Game3; wait 0.2; " + Left + "wait 0.2; screen");
        string[] screen = Host.Screens(lines).Last();
        Assert.DoesNotContain(screen, l => l.EndsWith(") Back") || l.EndsWith(") Go"));
        Assert.Contains(screen, l => l.EndsWith(" velvovioImages/kuang"));
        host.Finish();

        // Tapping 130 920 before the card is seen turns sound off: no Game3 clip plays, yet the
        // timeout still loses.
        Host muted = new Host(Start + "tap 130 920; card Game3; wait 0.5; " + Right + "wait 5.5; screen");
        Assert.DoesNotContain(muted.Lines, l => l.StartsWith("sound Game3"));
        Assert.Equal("lose", Message(muted.Lines));
    }

    [Fact]
    public void GameBfReportsTheTouchedObject()
    {
        Host host = new Host(Start + "card GameBf; wait 0.5; tap kite; tap boat");
        Assert.Equal(new[] { "log kite", "log boat" }, host.Starting("log ").Where(l => l != "log Game3"));
    }

    [Fact]
    public void UVAnimationFlipsBetweenItsTwoFrames()
    {
        Host host = new Host(Start + "card G2; wait 2; tap BinOk; " + string.Concat(Enumerable.Repeat("wait 0.1; screen; ", 60)));
        // Each sample is "0" while the texture's x offset is zero and "1" otherwise.
        string frames = string.Concat(host.Screens().Select(s => Host.Values(Host.Object(s, "MainObj"), "offset")[0] == 0 ? "0" : "1"));
        // Matches searches anywhere, so 60 samples must hold at least one 0→1→0 flip.
        Assert.Matches("0+1+0", frames);
    }
}
