using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The project's own rules, called in the program's process: TimeIng's draws and ControlGloble's input helpers.
[Collection("in process")]
public class ScriptRulesTests
{
    [Fact]
    public void RandomIndexNeverGivesTheLastIndexAgain()
    {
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
            int cut = i % 10;
            int[] two = TimeIng.RandomIndexs1(10, cut);
            Assert.DoesNotContain(cut, two);
            Assert.NotEqual(two[0], two[1]);
        }
    }

    [Fact]
    public void GuiRectTestRefusesTouchesOnTheSlidersOnly()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Player.Output = TextWriter.Null;
        Player.SceneBuilder = Scenes.Build;
        Player.LoadScene("EnCard");
        Player.Frame();
        Assert.True(ControlGloble.GuiRectTest(new Vector3(960, 1080 - 1000, 0)));
        Assert.True(ControlGloble.GuiRectTest(new Vector3(1850, 1080 - 700, 0)));
        Assert.False(ControlGloble.GuiRectTest(new Vector3(960, 540, 0)));
    }

    [Fact]
    public void InputPositionIsTheFingerWhileDownThenTheMouse()
    {
        Input.SetTouches(new Touch { position = new Vector2(100, 200), phase = TouchPhase.Began });
        Assert.Equal(200, ControlGloble.InputPosition().y);
        Input.SetTouches(new Touch { position = new Vector2(300, 400), phase = TouchPhase.Moved }, new Touch { fingerId = 1, position = new Vector2(10, 20), phase = TouchPhase.Began });
        Assert.Equal(300, ControlGloble.InputPosition().x);
        Input.SetTouches();
        Assert.Equal(Input.mousePosition, ControlGloble.InputPosition());
        Assert.Equal(400, ControlGloble.InputPosition().y);
    }
}
