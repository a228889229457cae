/*
 * Calls the program's own code inside the test process instead of through a child host. TimeIng's
 * random draws and ControlGloble's input helpers are checked directly. Scene tests load a scene
 * with Load and feed it host commands with Do. Load sets the static Screen size, output writer and
 * scene builder before loading, so each test reads only its own output. The collection attribute
 * keeps these tests from running in parallel, since they share that static state.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The project's own rules, called in the program's process: TimeIng's draws, ControlGloble's input helpers, and the
// scripts on scenes or platforms that the host does not build, driven by the host's own commands.
[Collection("in process")]
public class ScriptRulesTests
{
    /// <summary>
    /// The program's private command runner, found by reflection. Each command is passed as its
    /// words.
    /// </summary>
    static readonly MethodInfo Command = typeof(Program).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);

    static StringWriter Load(string scene, int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        StringWriter output = new StringWriter();
        Player.Output = output;
        Player.SceneBuilder = Scenes.Build;
        Player.LoadScene(scene);
        return output;
    }

    static void Do(string commands)
    {
        // The word array is wrapped in an object array so it reaches Run as its one parameter
        // instead of being spread as separate arguments.
        foreach (string command in commands.Split("; ")) Command.Invoke(null, new object[] { command.Split(' ') });
    }

    [Fact]
    public void RandomIndexNeverGivesTheLastIndexAgain()
    {
        // Over 200 draws from four, each draw must differ from the one before it.
        int last = TimeIng.RandomIndex(4);
        for (int i = 0; i < 200; i++)
        {
            int next = TimeIng.RandomIndex(4);
            Assert.InRange(next, 0, 3);
            Assert.NotEqual(last, next);
            last = next;
        }
    }

    [Fact]
    public void Random2IndexDrawsWithoutRepeatsUntilReset()
    {
        // Eight draws after the start, and eight more after the reset, must each be a permutation
        // of 0 to 7.
        TimeIng.Random2Start(0, 8);
        int[] first = Enumerable.Range(0, 8).Select(i => TimeIng.Random2Index()).ToArray();
        Assert.Equal(Enumerable.Range(0, 8), first.OrderBy(i => i));
        TimeIng.Random2Reset();
        int[] second = Enumerable.Range(0, 8).Select(i => TimeIng.Random2Index()).ToArray();
        Assert.Equal(Enumerable.Range(0, 8), second.OrderBy(i => i));
    }

    [Fact]
    public void RandomIndexs1NeverGivesTheCutIndexNorOneIndexTwice()
    {
        for (int i = 0; i < 200; i++)
        {
            // Cut runs through 0 to 9 twenty times. Each pair must leave cut out and hold two
            // different indices.
            int cut = i % 10;
            int[] two = TimeIng.RandomIndexs1(10, cut);
            Assert.DoesNotContain(cut, two);
            Assert.NotEqual(two[0], two[1]);
        }
    }

    [Fact]
    public void ModelsWithMoreClipsThanSlotsAndPlainChildrenUnderTheirParticlesGoRound()
    {
        string[] cards = { "fish2", "bus", "taxi", "car", "clock", "Q1" };
        StringWriter output = Load("EnCard", 1920, 1080);
        // Eight English talk lines are set, and clips hd 2 to hd 7 are added to each model. Nine
        // taps per card then need the clip sequence to come round to hd 0 again, which the final
        // check counts.
        ControlGloble.CardTalkNameEn1 = Enumerable.Range(0, 8).Select(i => "line " + i).ToArray();
        foreach (string card in cards)
        {
            Transform root = GameObject.Find(card).transform;
            Animation animation = root.FindChild(card + "_prefab").animation;
            for (int i = 2; i < 8; i++) animation.AddClip(new AnimationClip { length = 0.5f }, "hd " + i);
            // A plain object is put under the particle's first child. Q1's particle has its own
            // name.
            new GameObject("glow").transform.parent = root.FindChild(card == "Q1" ? "Q1_particle" : "particle").GetChild(0);
        }
        // Closes the first-run page before any card is shown.
        Do("wait 0.1; tap 1820 115");
        foreach (string card in cards)
        {
            Do("card " + card + "; wait 2.5");
            for (int i = 0; i < 9; i++) Do("tap " + card + "_prefab; wait 1.8");
        }
        string[] lines = output.ToString().Split('\n');
        Assert.DoesNotContain(lines, l => l.StartsWith("error"));
        foreach (string card in cards)
            Assert.True(lines.Count(l => l == "animation " + card + "/" + card + "_prefab hd 0") >= 2, card);
    }

    [Fact]
    public void ScreenshotOnAnIphoneIsTakenWithNoAndroidCall()
    {
        StringWriter output = Load("EnCard", 1136, 640);
        // The platform is set to iPhone only for these commands and put back to Android before the
        // asserts, so later tests in the collection see Android.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("wait 0.1; tap 1077 68; tap 68 163; wait 6");
        Application.platform = RuntimePlatform.Android;
        Assert.Contains("screenshot ", output.ToString());
        Assert.DoesNotContain("android ", output.ToString());
    }

    [Fact]
    public void GuiRectTestRefusesTouchesOnTheSlidersOnly()
    {
        Load("EnCard", 1920, 1080);
        Player.Frame();
        // Positions are in input space, with y measured from the bottom, hence 1080 minus the
        // tap's y. Both sliders answer true and the centre of the screen answers false.
        Assert.True(ControlGloble.GuiRectTest(new Vector3(960, 1080 - 1000, 0)));
        Assert.True(ControlGloble.GuiRectTest(new Vector3(1850, 1080 - 700, 0)));
        Assert.False(ControlGloble.GuiRectTest(new Vector3(960, 540, 0)));
    }

    [Fact]
    public void InputPositionIsTheFingerWhileDownThenTheMouse()
    {
        // With a single touch that began, that touch's position is used.
        Input.SetTouches(new Touch { position = new Vector2(100, 200), phase = TouchPhase.Began });
        Assert.Equal(200, ControlGloble.InputPosition().y);
        // With two touches, the first listed finger wins even though it has moved.
        Input.SetTouches(new Touch { position = new Vector2(300, 400), phase = TouchPhase.Moved }, new Touch { fingerId = 1, position = new Vector2(10, 20), phase = TouchPhase.Began });
        Assert.Equal(300, ControlGloble.InputPosition().x);
        Input.SetTouches();
        // Once no touches remain, the mouse position is used, and the test expects its y to be
        // 400, the first finger's last y.
        Assert.Equal(Input.mousePosition, ControlGloble.InputPosition());
        Assert.Equal(400, ControlGloble.InputPosition().y);
    }
}
