using System;
using System.Linq;
using Xunit;

// The AR cards of the card scene, seen, tapped, turned and scaled.
public class CardTests
{
    const string Start = "wait 2; tap 1820 115; ";
    const string Chinese = "tap 357 918; ";

    static int After(Host host, string line, int from)
    {
        // The line must come strictly after from. A miss gives -1 and fails too.
        int i = host.Index(line, from);
        Assert.True(i > from, line + " after line " + from);
        return i;
    }

    [Fact]
    public void SeenCardSpeaksItsNameThenEachTapPlaysTheNextInteraction()
    {
        // Seen gives the name clip then cc. Each tap plays the next hd with its dj. Losing the
        // card stops the animation, particles and sound, and hides the model.
        Host english = new Host(Start + "card fish2; wait 0.5; screen; wait 2; tap fish2_prefab; wait 2; tap fish2_prefab; wait 2; card; wait 0.5");
        Assert.Equal("fish", Host.Caption(english.Screens()[0]));
        int at = After(english, "sound fish2/audio/en fish2 en", 0);
        at = After(english, "animation fish2/fish2_prefab cc 0", at);
        at = After(english, "animation fish2/fish2_prefab dj 0", at);
        at = After(english, "animation fish2/fish2_prefab hd 0", at);
        at = After(english, "sound fish2/audio/hd 0 fish2 hd 0", at);
        at = After(english, "animation fish2/fish2_prefab dj 1", at);
        at = After(english, "animation fish2/fish2_prefab hd 1", at);
        at = After(english, "animation fish2/fish2_prefab dj 0", at);
        at = After(english, "animation fish2/fish2_prefab stopped", at);
        Assert.True(english.Index("particles fish2/particle/dj 0 stopped", at) > at);
        Assert.True(english.Index("sound fish2/audio/dj 0 stopped", at) > at);
        Assert.True(english.Index("hidden fish2/fish2_prefab", at) > at);

        Host chinese = new Host(Start + Chinese + "card fish2; wait 0.5; screen; card light; wait 2.5; tap light_prefab; wait 2; tap light_prefab; wait 0.5");
        Assert.Equal("鱼", Host.Caption(chinese.Screens()[0]));
        Assert.True(chinese.Has("sound fish2/audio/cn fish2 cn"));
        Assert.False(chinese.Has("sound fish2/audio/en fish2 en"));
        // LightMask hides when hd 0 plays and shows again when hd 1 plays.
        int hidden = After(chinese, "hidden LightMask", chinese.Index("animation light/light_prefab hd 0"));
        After(chinese, "shown LightMask", chinese.Index("animation light/light_prefab hd 1", hidden));
    }

    [Fact]
    public void RoadScrollsUntilATapSlowsItThenRollsAgainWhenTheRoundStartsOver()
    {
        Host host = new Host(Start + "card bus; wait 0.5; screen; wait 0.5; screen; wait 1; tap bus_prefab; wait 1.5; screen; wait 0.5; screen; tap bus_prefab; wait 2; screen; wait 0.5; screen");
        // x offset of the road texture: [0]>[1] while scrolling, [2]==[3] once the tap slows it,
        // [4]>[5] after the round restarts.
        float[] offsets = host.Screens().Select(s => Host.Values(Host.Object(s, "bus/bus_prefab/group/pasted__group4/lumian"), "offset")[0]).ToArray();
        Assert.True(offsets[1] < offsets[0]);
        Assert.Equal(offsets[2], offsets[3]);
        Assert.True(offsets[5] < offsets[4]);
    }

    [Fact]
    public void TaxiGoesOnFromItsEntryAndEachTapThenRollsAgainWhenTheRoundStartsOver()
    {
        Host host = new Host(Start + "card taxi; wait 2.5; tap taxi_prefab; wait 1.2; screen; wait 0.2; screen; wait 0.5; tap taxi_prefab; wait 2; screen; wait 0.5; screen");
        int at = After(host, "animation taxi/taxi_prefab cc 0", 0);
        foreach (string clip in new[] { "dj 0", "hd 0", "dj 1", "hd 1", "dj 0" })
            at = After(host, "animation taxi/taxi_prefab " + clip, at);
        // [0]==[1] holds while the tapped clip plays. [2]>[3] after the second tap's round starts
        // over.
        float[] offsets = host.Screens().Select(s => Host.Values(Host.Object(s, "taxi/taxi_prefab/dimian_dimain"), "offset")[0]).ToArray();
        Assert.Equal(offsets[0], offsets[1]);
        Assert.True(offsets[3] < offsets[2]);
    }

    [Fact]
    public void TapOnTheGroundDrivesTheCarThereTurningWithWheelsSpinning()
    {
        Host host = new Host(Start + "card car; wait 3; screen; tap 1284 864; wait 4; screen");
        string[] before = host.Screens()[0], after = host.Screens()[1];
        float[] car = Host.Values(Host.Object(after, "car/car_prefab"), "at");
        // 54 screen pixels are taken as one unit, so the car must stop within 108 px of the tap.
        Assert.True(Math.Sqrt(Math.Pow(car[0] - 1284, 2) + Math.Pow(car[1] - 864, 2)) <= 2 * 54, "the car is within 2 units of the tap");
        // The tap lies down-right of the car's start, so its yaw ends between 30 and 60 degrees.
        Assert.InRange(Host.Values(Host.Object(after, "car/car_prefab"), "rotation")[1], 30, 60);
        // The brw wheel's z rotation must have changed, meaning it spun on the way.
        Assert.NotEqual(Host.Values(Host.Object(before, "car/car_prefab/brw"), "rotation")[2], Host.Values(Host.Object(after, "car/car_prefab/brw"), "rotation")[2]);
    }

    // Whether a hand at this angle lies on the arc it swept from one moment to the other, give or take the tolerance.
    static bool OnArc(float angle, float from, float to, float tolerance)
    {
        // Sweep from from to to, forward, in 0..359. For example, from 350 to 10 gives 20.
        float span = ((to - from) % 360 + 360) % 360;
        // Distance forward from (from - tolerance). Angle 5 with from 350 and tolerance 1 gives 16
        // ≤ 22, so it lies on the arc.
        float ahead = ((angle - from + tolerance) % 360 + 360) % 360;
        return ahead <= span + 2 * tolerance;
    }

    /// <summary>
    /// 30° per hour plus 0.5° per minute. For example, 3:30 gives 90 + 15 = 105.
    /// </summary>
    static float Hour(DateTime t) { return t.Hour % 12 * 30 + t.Minute / 2f; }
    /// <summary>
    /// 6° per minute plus 0.1° per second.
    /// </summary>
    static float Minute(DateTime t) { return t.Minute * 6 + t.Second / 10f; }
    /// <summary>
    /// Whole seconds only, 6° each.
    /// </summary>
    static float Second(DateTime t) { return t.Second * 6; }

    [Fact]
    public void ClockHandsShowTheTimeOfDayAndMoveOn()
    {
        // Reading the clock before and after the run bounds the time the hands were set.
        DateTime before = DateTime.Now;
        Host host = new Host(Start + "card clock; screen; wait 2; screen");
        DateTime after = DateTime.Now;
        string group = "clock/clock_prefab/clock_body/group4/";
        string[] seen = host.Screens()[0];
        float hour = Host.Values(Host.Object(seen, group + "shi"), "rotation")[2];
        float minute = Host.Values(Host.Object(seen, group + "fen"), "rotation")[2];
        float second = Host.Values(Host.Object(seen, group + "miao"), "rotation")[2];
        Assert.True(OnArc(hour, Hour(before), Hour(after), 1), "hour hand " + hour);
        Assert.True(OnArc(minute, Minute(before), Minute(after), 1), "minute hand " + minute);
        Assert.True(OnArc(second, Second(before), Second(after), 1), "second hand " + second);
        float later = Host.Values(Host.Object(host.Screens()[1], group + "miao"), "rotation")[2];
        // Two seconds move the hand 12°. A window of 11..13 with no tolerance allows a degree
        // either way.
        Assert.True(OnArc(later, second + 11, second + 13, 0), "two seconds later " + later);
    }

    [Fact]
    public void TalkCardCaptionsEachLineUntilItsClipEnds()
    {
        // The caption shows 0.5 s into the first line, is gone at 2.0 s once its clip ended, and
        // the next tap shows the next line.
        Host english = new Host(Start + "card Q1; wait 2.5; tap Q1_prefab; wait 0.5; screen; wait 1.5; screen; tap Q1_prefab; wait 0.5; screen");
        var screens = english.Screens();
        Assert.Equal("Hello!", Host.Caption(screens[0]));
        Assert.Null(Host.Caption(screens[1]));
        Assert.Equal("How are you?", Host.Caption(screens[2]));
        Assert.True(english.Has("sound Q1/audio/hd 0 Q1 hd 0"));

        // Chinese uses the hdc clips and the Chinese line text.
        Host chinese = new Host(Start + Chinese + "card Q1; wait 2.5; tap Q1_prefab; wait 0.5; screen");
        Assert.Equal("你好！", Host.Caption(chinese.Screens()[0]));
        Assert.True(chinese.Has("sound Q1/audio/hdc 0 Q1 hdc 0"));
    }

    [Fact]
    public void LongPressTurnsPinchScalesAndSliderTouchesAreLeftToTheSliders()
    {
        // The first drag starts on the slider row, so the model must not turn and no tap animation
        // may play. Only the drag in the open turns it.
        Host host = new Host(Start + "card fish2; wait 2.5; drag 700 1000 900 1000; screen; drag 960 540 1160 540; screen; pinch 200 800; screen; pinch 100 1000; screen");
        var screens = host.Screens();
        Func<int, string> model = i => Host.Object(screens[i], "fish2/fish2_prefab");
        Assert.Equal(0, Host.Values(model(0), "rotation")[1]);
        Assert.False(host.Has("animation fish2/fish2_prefab hd 0"));
        float turned = Host.Values(model(1), "rotation")[1];
        Assert.InRange(turned, 200, 250);
        Assert.Contains(screens[1], l => l.Contains("gui texture (889, 962, 45, 86) velvovioImages/Android/xzBtn"));
        // The first pinch gives scale 2.8, to two places. The wider one ends at exactly 4.
        Assert.Equal(2.8f, Host.Values(model(2), "scale")[0], 2);
        Assert.Equal(4, Host.Values(model(3), "scale")[0]);
    }
}
