/*
 * Checks the tutorial in two ways: by feeding the example command script to the host program and
 * reading the hints it prints, and by playing the Tutorial scene directly to test the breaking
 * block, the sliding platform and the camera.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
    static string Session(string language)
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "example", "tutorial.txt"))) dir = Path.GetDirectoryName(dir);
        return Host("lang " + language + "\n" + File.ReadAllText(Path.Combine(dir, "example", "tutorial.txt"))).output;
    }

    /// <summary>
    /// Keeps only the lines printed for UI_Wall texts and returns the part after the first ": ".
    /// </summary>
    static string[] Hints(string output) => output.Split('\n').Where(l => l.StartsWith("text UI_Wall/")).Select(l => l.Split(": ", 2)[1]).ToArray();

    [Fact]
    public void TheExampleWalkThroughShowsTheNineHintsThenMainLoads()
    {
        string english = Session("English");
        Assert.Equal(new[] { "Move to Right", "Can rise by jump", "Can rise by Double jump", "Can jump sticking in wall",
            "rise on block, block is destroyed", "Blue block is weightlessness", "Violet block moves to right and left",
            "Now, you go up block", "Turorial ended" }, Hints(english));
        // The last scene line, with its " at " suffix cut off, must name Main.
        Assert.EndsWith("scene Main", english.Split('\n').Last(l => l.StartsWith("scene")).Split(" at ")[0]);

        string korean = Session("Korean");
        Assert.Equal("오른쪽으로 이동하세요", Hints(korean)[0]);
        Assert.Equal("튜토리얼이 끝났습니다", Hints(korean)[8]);
    }

    [Fact]
    public void WalkingOffTheTopStepLandsOnTheBlockThenTheGroundOnceItBreaks()
    {
        Run(1);
        Send("UI_Popup/Tutorial(Clone)/Tuto", "OnClick_Tuto");
        Run(0.1f);
        Player.transform.position = new Vector3(3.3f, 4.1f, 0);
        HoldFor(KeyCode.D, 0.15f);
        Run(1.5f);
        // Walking off from (3.3, 4.1) lands on the block at y 2.5; within three more seconds the
        // block breaks and the player drops to the ground at 0.
        Assert.Equal(2.5f, Player.transform.position.y, 2);
        Run(3);
        Assert.False(Find("Block"));
        Assert.Equal(0, Player.transform.position.y, 2);
    }

    [Fact]
    public void CameraFollowsAndSliderSweepsTenToFourteen()
    {
        Run(1);
        Send("UI_Popup/Tutorial(Clone)/Tuto", "OnClick_Tuto");
        Run(0.1f);
        Assert.Equal("Tutorial", Application.loadedLevelName);
        var slider = Find("Slider").transform;
        float least = 99, most = 0;
        for (int i = 0; i < 500; i++)
        {
            Run(0.02f);
            least = Math.Min(least, slider.position.x);
            most = Math.Max(most, slider.position.x);
        }
        // Ten seconds of samples at 0.02 s must cover the sweep from 10 to 14, with a small
        // tolerance for frame steps.
        Assert.InRange(least, 9.97f, 10.01f);
        Assert.InRange(most, 13.99f, 14.03f);
        Player.transform.position = new Vector3(5, 0.2f, 0);
        Run(0.1f);
        Assert.Equal(5, Camera.main.transform.position.x, 1);
    }
}
