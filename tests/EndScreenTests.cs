/*
 * Tests the end-of-round screen and the title screen's offers through prefs, popups and the
 * game-service singleton. EndRound sets gold before the round ends, so the end screen sees that
 * amount. Several tests restart with Application.Quit and Scenes.Start to show which prefs survive
 * a relaunch.
 */
using UnionAssets.FLE;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndScreenTests : Play
{
    static void EndRound(int gold)
    {
        StartRound();
        PlayerPrefs.SetInt("Gold", gold);
        JumpOntoRisingTap();
        FallOff();
    }

    [Fact]
    public void PickIsWhiteWithEnoughGoldAndRewardPopupAddsGold()
    {
        EndRound(100);
        var pick = Find("UI/End/Pick");
        Assert.True(pick.GetComponent<Button>().enabled);
        Assert.True(pick.GetComponent<Image>().color == Color.white);

        Send("UI/End/Bonus", "Bounus");
        Run(0.1f);
        Assert.Null(Find("UI/End"));
        int add = int.Parse(Text("UI_Popup/Reward(Clone)/Text"));
        // The bonus reward is 1 to 4 gold, and the new total 100 + add must show in both the pref
        // and UI_Gold.
        Assert.InRange(add, 1, 4);
        Send("UI_Popup/Reward(Clone)", "OnClick");
        Run(0.1f);
        Assert.NotNull(Find("UI/End"));
        Assert.Equal(100 + add, PlayerPrefs.GetInt("Gold"));
        Assert.Equal((100 + add).ToString(), Text("UI_Gold"));
        Assert.Null(Find("UI_Popup/Reward(Clone)"));
    }

    [Fact]
    public void PickIsHiddenAndGreyBelowAHundredAndAWatchedAdOpensBiggerReward()
    {
        EndRound(60);
        Assert.Null(Find("UI/End/Pick"));
        // Find gives null for Pick, yet Transform.Find still reaches it under UI, as a gray
        // button.
        Assert.True(Find("UI").transform.Find("End/Pick").GetComponent<Image>().color == Color.gray);

        Send("UI/End/Ad", "AdStart");
        Run(0.1f);
        Assert.Null(Find("UI/End/Ad"));
        Assert.InRange(int.Parse(Text("UI_Popup/RewardAd(Clone)/Text")), 80, 114);
        // Watching the ad records a nonzero ADView, and the next round's end screen has no Ad
        // button.
        Assert.NotEqual(0, PlayerPrefs.GetInt("ADView"));

        Send("UI_Popup/RewardAd(Clone)", "OnClick");
        Send("UI/End/Restart", "ReStart");
        Run(0.2f);
        Assert.Null(Player);
        // Restart removes the player, and a new one exists 0.2 s later.
        Run(0.2f);
        Assert.NotNull(Player);
        Assert.Equal(1, Tagged<AudioSource>("SoundManager").pitch);
        EndRound(60);
        Assert.Null(Find("UI/End/Ad"));
    }

    [Fact]
    public void RankButtonSignsInAndSubmitsTheLastRunToItsBoard()
    {
        EndRound(0);
        var games = SA_Singleton<UM_GameServiceManager>.instance;
        // The Rising board rank goes from 0 to 1 once the last run is submitted. Falling stays 0.
        Assert.Equal(0, games.GetCurrentPlayerRank("Rising"));
        Send("UI/End/Rank", "OnClick");
        Assert.Equal(UM_ConnectionState.CONNECTED, games.ConnectionSate);
        Run(1.1f);
        Assert.Equal(1, games.GetCurrentPlayerRank("Rising"));
        Assert.Equal(1, Tagged<GooglePlay>("GooglePlay").GetRisingRank());
        Assert.Equal(0, Tagged<GooglePlay>("GooglePlay").GetFallingRank());
        Assert.Equal(1, PlayerPrefs.GetInt("GoogleLogin"));
    }

    [Fact]
    public void TitleRankButtonShowsBoardsASecondAfterSigningInAndLaterStartsSignIn()
    {
        Run(1);
        Send("Rank", "OnClick");
        Run(0.9f);
        // Still 0 at 0.9 s and 1 by 1.1 s, which pins the sign-in to about a second after the
        // click.
        Assert.Equal(0, PlayerPrefs.GetInt("GoogleLogin"));
        Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("GoogleLogin"));
        Application.Quit();
        // After relaunch, the saved GoogleLogin of 1 alone leads to a connection within 0.1 s.
        Scenes.Start();
        Run(0.1f);
        Assert.Equal(UM_ConnectionState.CONNECTED, SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate);
    }

    [Fact]
    public void HeadStartOfferShowsHalfTheBestAndBuyingChargesGold()
    {
        Run(0.3f);
        PlayerPrefs.SetInt("Best_UP", 3700);
        PlayerPrefs.SetInt("Best_DOWN", -9000);
        PlayerPrefs.SetInt("Gold", 50);
        Run(1);
        Assert.Equal("1500m", Text("UI_Popup/UP/Meter"));
        Assert.Equal("x25", Text("UI_Popup/UP/x100"));
        Assert.Null(Find("UI_Popup/DOWN"));
        Send("UI_Popup/UP", "OnClick");
        Run(0.1f);
        // 50 gold minus the x25 cost leaves 25. The x100 label then goes and the button is
        // disabled.
        Assert.Equal(25, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("25", Text("UI_Gold"));
        Assert.Equal(1500, PlayerPrefs.GetFloat("UP_Start"));
        Assert.Null(Find("UI_Popup/UP/x100"));
        Assert.False(Find("UI_Popup/UP").GetComponent<Button>().enabled);

        PlayerPrefs.SetInt("Gold", 1000);
        Application.LoadLevel("Main");
        Run(0.1f);
        // A best fall of -9000 gives a 4000m DOWN offer at x66 once gold is 1000.
        Assert.Equal("4000m", Text("UI_Popup/DOWN/Meter"));
        Assert.Equal("x66", Text("UI_Popup/DOWN/x100"));
        Assert.Null(Find("UI_Popup/UP/Gold"));
    }

    [Fact]
    public void HostTapOnAGreyedButtonIsRefused()
    {
        // One pref per line, tab-separated as name, type letter and value.
        System.IO.File.WriteAllText(PlayerPrefs.FileName, "First\ti\t2\nPlayer\ts\tC_Ninja\nBest_UP\ti\t3700\nGold\ti\t50\n");
        var (_, errors) = Host("wait 1\nsend UI_Popup/UP OnClick\nwait 0.1\nsend UI_Popup/UP OnClick\nwait 0.1\n");
        // The first tap buys, and the second hits the now-disabled button. Gold of 25 shows only
        // one charge.
        Assert.Equal("the button at UI_Popup/UP is off", errors.Trim());
        Assert.Equal(25, PlayerPrefs.GetInt("Gold"));
    }
}
