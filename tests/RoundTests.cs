/*
 * Plays whole rounds through the Play helpers and checks the player controls, the first landing
 * that fixes a run's direction, platform lines made ahead and cleared behind, and the end of a
 * round after a fall. Animator and Velocity read the live player, so they work only while it
 * exists. Most tests reach the round through StartRound and JumpOntoRisingTap.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play
{
    static Animator Animator => Player.GetComponent<Animator>();
    static Vector3 Velocity => Player.GetComponent<Rigidbody>().velocity;

    [Fact]
    public void KeysAndPadPushAndTurnAndJumpButtonJumpsTwice()
    {
        StartRound();
        HoldFor(KeyCode.A, 0.3f);
        // Holding A for 0.3 s gives leftward speed and turns the player to face left; one idle
        // second later the speed has decayed to under 0.1.
        Assert.True(Velocity.x < -1);
        Assert.True(Player.transform.forward.x < -0.5f);
        Run(1);
        Assert.True(Mathf.Abs(Velocity.x) < 0.1f);
        // The pad is driven by ten MoveRight messages 0.02 s apart rather than by a held key.
        for (int i = 0; i < 10; i++) { Send("GameController", "MoveRight"); Run(0.02f); }
        Assert.True(Velocity.x > 1);

        Run(1);
        Send("GameController", "OnJump");
        Assert.True(Velocity.y > 2);
        Assert.True(Animator.GetBool("Jump"));
        Run(0.2f);
        Send("GameController", "OnJump");
        Assert.True(Animator.GetBool("Jump2"));
        Assert.True(Velocity.y > 2);
        Run(0.1f);
        Send("GameController", "OnJump");
        // A third jump 0.3 s after the first is refused for the default character; 0.4 s later
        // both jump flags have been cleared.
        Assert.False(Animator.GetBool("Jump3"));
        Run(0.4f);
        Assert.False(Animator.GetBool("Jump"));
        Assert.False(Animator.GetBool("Jump2"));
    }

    [Fact]
    public void KnightJumpsAThirdTimeAndAWallGivesAClimbJump()
    {
        Run(0.6f);
        PlayerPrefs.SetString("Player", "C_Knight");
        // Reloading Main picks up the saved C_Knight, which gets the third jump that the default
        // character is refused.
        Application.LoadLevel("Main");
        StartRound();
        Send("GameController", "OnJump");
        Run(0.2f);
        Send("GameController", "OnJump");
        Run(0.2f);
        Send("GameController", "OnJump");
        Assert.True(Animator.GetBool("Jump3"));
        Run(1);

        Engine.Hold(KeyCode.D, true);
        Run(1);
        // One second of running right reaches a wall, where the child Climb object reports
        // contact; jumping from there pushes left and up.
        Assert.True(Player.transform.Find("Climb").GetComponent<Climb>().Climbs);
        Send("GameController", "OnJump");
        Engine.Hold(KeyCode.D, false);
        Assert.True(Animator.GetBool("ClimbJump"));
        Assert.True(Velocity.x < 0 && Velocity.y > 2);
        Run(0.4f);
        // The ClimbJump flag is still set at 0.4 s and cleared by 0.6 s.
        Assert.True(Animator.GetBool("ClimbJump"));
        Run(0.2f);
        Assert.False(Animator.GetBool("ClimbJump"));
    }

    [Fact]
    public void FirstLandingAboveStartsRisingRunWithHeightThatOnlyGrows()
    {
        PlayerPrefs.SetInt("Best_UP", 600);
        StartRound();
        JumpOntoRisingTap();
        var manager = Tagged<GameManager>("Manager");
        Assert.Equal(1, manager.Axis);
        Assert.Equal(1, PlayerPrefs.GetInt("LastAxis"));
        Assert.Equal("3m", Text("UI_Height"));
        Assert.Equal("-Top 600m-", Text("UI_LastBest"));
        var best = Find("UI_HeightLine/Score(Clone)");
        // A saved best of 600 m sits at 60 on the height line, one tenth of the metre figure.
        Assert.Equal(60, best.GetComponent<RectTransform>().anchoredPosition3D.y);
        var wind = Tagged<Wind>("Wind");
        Assert.True(wind.start);
        Assert.True(wind.transform.position.y < Player.transform.position.y - 20);
        Assert.Equal(Player.transform.position.x, Camera.main.transform.position.x, 1);

        HoldFor(KeyCode.A, 0.8f);
        Run(1);
        Assert.True(Player.transform.position.y < 0.05f);
        // Falling back to the ground keeps the display at 3m, because the shown height is the best
        // reached this run, not the current one.
        Assert.Equal("3m", Text("UI_Height"));
    }

    [Fact]
    public void FirstLandingBelowStartsFallingRun()
    {
        StartRound();
        HoldFor(KeyCode.A, 0.6f);
        Run(1);
        Assert.Equal(-1, Tagged<GameManager>("Manager").Axis);
        Assert.Equal(-1, PlayerPrefs.GetInt("LastAxis"));
        // Walking left off the start ground makes the first landing below, so the run direction is
        // -1 and the wind is placed above the player instead of below.
        Assert.Equal("10m", Text("UI_Height"));
        Assert.True(Tagged<Wind>("Wind").transform.position.y > 20);
    }

    [Fact]
    public void BoughtHeadStartMovesPlayerAndStartPlatformOnce()
    {
        Run(0.6f);
        PlayerPrefs.SetFloat("UP_Start", 500);
        StartRound();
        JumpOntoRisingTap();
        Assert.True(Player.transform.position.y > 49);
        Assert.Equal(49.9f, Find("Map/Rising_Tap").transform.position.y, 3);
        Assert.True(Tagged<GameManager>("Manager").TapLineCount >= 50);
        // UP_Start is consumed: 500 lifts the start to about 50 units (Rising_Tap at 49.9, the
        // same 1:10 scale), and the saved value is cleared so it applies only once.
        Assert.Equal(0, PlayerPrefs.GetFloat("UP_Start"));
    }

    [Fact]
    public void LinesOfPlatformsAreMadeAheadAndRemovedBehind()
    {
        StartRound();
        JumpOntoRisingTap();
        var map = Find("Map").transform;
        var manager = Tagged<GameManager>("Manager");
        Assert.True(manager.TapLineCount >= 8);
        var made = map.Cast<Transform>().Where(t => t.name.StartsWith("Tap") || t.name.StartsWith("Coin")).ToList();
        Assert.Contains(made, t => t.name == "Coin(Clone)");
        Assert.All(made, t => Assert.InRange(t.position.y, 0, manager.TapLineCount + 0.6f));

        // Kinematic holds the player at height 30 for six seconds, so line generation can be
        // measured against a known position.
        Player.GetComponent<Rigidbody>().isKinematic = true;
        Player.transform.position = new Vector3(0, 30, 0);
        Run(6);
        Assert.True(manager.TapLineCount >= 38);
        // With the player at 30, lines reach at least 38 (eight ahead) and nothing below 22 (eight
        // behind) is left; the 300m marker is 30 times ten.
        Assert.All(map.Cast<Transform>(), t => Assert.True(t.position.y > 22));
        Assert.Contains(map.Cast<Transform>(), t => t.name == "Tap_Slide(Clone)" || t.name == "Jet(Clone)");
        Assert.Contains(Find("UI_HeightLine").transform.Cast<Transform>(), t => t.GetComponent<Text>()?.text.Contains("300m") == true);
    }

    [Fact]
    public void CameraMapAndMoldWaitWithoutErrorsWhileNoPlayerExists()
    {
        StartRound();
        JumpOntoRisingTap();
        Object.Destroy(Player);
        // There is no assertion here: Dispose fails the test if any script threw while the player
        // was gone.
        Run(1);
    }

    [Fact]
    public void FallEndsRoundWithEndScreenBestAndWeeklyRank()
    {
        Run(1);
        Send("Rank", "OnClick");
        StartRound();
        JumpOntoRisingTap();
        FallOff();
        Assert.Null(Player);
        // From cleared prefs, one round leaves ADCount at 4 and saves the 3 m run as Best_UP.
        Assert.Equal(4, PlayerPrefs.GetInt("ADCount"));
        Assert.Equal(3, PlayerPrefs.GetInt("Best_UP"));
        var end = Find("UI/End");
        Assert.NotNull(end);
        Assert.All(end.transform.Cast<Transform>(), t => Assert.True(t.GetComponent<GUIAnim>().enabled));
        Assert.Null(GameObject.FindGameObjectWithTag("GameController"));
        // Ending the round removes the controls, the height-line markers and the map.
        Assert.Equal(0, Find("UI_HeightLine").transform.childCount);
        Assert.Null(GameObject.FindGameObjectWithTag("Map"));
        Run(2);
        Assert.Equal("1", Text("UI/End/WeekRank"));
        Assert.Equal("Week Rank", Text("UI/End/WeekRank/Label"));
    }

    [Fact]
    public void NinthRoundShowsInterstitialWhichResetsCounterAndWorseScoreKeepsBest()
    {
        Run(1);
        PlayerPrefs.SetInt("ADCount", 8);
        PlayerPrefs.SetInt("Best_UP", 50);
        StartRound();
        JumpOntoRisingTap();
        FallOff();
        // Starting from 8, this round resets the counter to 0, and because the 3 m result is below
        // the saved 50, Best_UP stays at 50.
        Assert.Equal(0, PlayerPrefs.GetInt("ADCount"));
        Assert.Equal(50, PlayerPrefs.GetInt("Best_UP"));
        Run(2);
        Assert.Equal("0", Text("UI/End/WeekRank"));
    }
}
