/*
 * Follows the program from the loading scene to the card scenes and back, checking the loading
 * texture, the turning ring and the order in which scenes load.
 */
using Xunit;

// The loading scene, its ring turning, goes on to the card scene or to the scene chosen before it.
public class StartTests
{
    [Fact]
    public void LoadingSceneGoesOnToTheCardSceneOrTheChosenOne()
    {
        Host host = new Host("wait 0.5; screen; wait 0.2; screen; wait 0.5; card G1; wait 2; tap BinClose; wait 2");
        var screens = host.Screens();
        // The plane shows one of two loading textures, and the ring's y rotation changes within
        // 0.2 seconds.
        Assert.Matches("texture loading [01] ", Host.Object(screens[0], "Plane"));
        float turn1 = Host.Values(Host.Object(screens[0], "Quan"), "rotation")[1];
        float turn2 = Host.Values(Host.Object(screens[1], "Quan"), "rotation")[1];
        Assert.NotEqual(turn1, turn2);
        Assert.True(host.Index("screen 1920x1080 Tweens") < host.Index("scene EnCardTest loaded"));
        // Each Index search starts after the previous match, so the scenes must load in this
        // order.
        int tweens = host.Index("scene Tweens loaded", host.Index("scene EnCardTest loaded"));
        int game = host.Index("scene G1 loaded", tweens);
        int back = host.Index("scene Tweens loaded", game);
        Assert.True(tweens > 0 && game > tweens && back > game);
        Assert.True(host.Index("scene EnCard loaded", back) > back);
    }
}
