/*
 * Checks the title state of Main after the logo: music, the saved character list, hidden round UI,
 * the spawned player and its facing, gold, language-dependent labels, the one-time tutorial popup,
 * and how the start button shows the controls and then the direction arrows.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void TitleScreenSpawnsSavedCharacterAndOpensTutorialPopupOnce()
    {
        Run(1);
        var music = Tagged<AudioSource>("SoundManager");
        Assert.True(music.isPlaying);
        Assert.Equal("MainMusic", music.clip.name);
        Assert.Equal(1, music.pitch);
        Assert.StartsWith("C_Girl:C_Rumbo:", PlayerPrefs.GetString("Char"));
        Assert.Null(GameObject.FindGameObjectWithTag("GameController"));
        Assert.Null(GameObject.FindGameObjectWithTag("UI_Height"));
        Assert.False(Tagged<UIScript>("UI").UI_End.activeSelf);
        Assert.Equal("C_Ninja(Clone)", Player.name);
        // The default character C_Ninja faces 180 degrees; C_PaperMan in the next test faces 90.
        Assert.Equal(180, Player.transform.eulerAngles.y, 3);
        Assert.True(Advertisement.IsReady());
        Assert.Equal("100", Text("UI_Gold"));
        Assert.Equal("Play", Text("PlayLabel"));
        Assert.Equal("Title_Eng", Find("Title").GetComponent<Image>().sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("First"));
        Send("UI_Popup/Tutorial(Clone)/Pass", "OnClick_Pass");
        Run(0.1f);
        // Passing the tutorial removes the popup, and reloading Main does not reopen it because
        // First is already 2.
        Assert.Null(Find("UI_Popup/Tutorial(Clone)"));

        Application.LoadLevel("Main");
        Run(0.1f);
        Assert.Null(Find("UI_Popup/Tutorial(Clone)"));
    }

    [Fact]
    public void KoreanLanguageAndPaperManFacing()
    {
        // The language is set before the first frame so the scenes read it when they start.
        Application.systemLanguage = SystemLanguage.Korean;
        Run(0.6f);
        PlayerPrefs.SetString("Player", "C_PaperMan");
        Application.LoadLevel("Main");
        Run(0.5f);
        Assert.Equal("시작", Text("PlayLabel"));
        Assert.Equal("Title_Kor", Find("Title").GetComponent<Image>().sprite.name);
        Assert.Equal(90, Player.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void StartButtonShowsControlsThenArrowOfTheDirectionTaken()
    {
        Run(1.2f);
        Send("UI", "StartButton");
        // A press at 1.2 s is ignored; the second press at 1.7 s brings up the controls.
        Assert.Null(GameObject.FindGameObjectWithTag("GameController"));
        Run(0.5f);
        Send("UI", "StartButton");
        Run(0.1f);
        Assert.NotNull(GameObject.FindGameObjectWithTag("GameController"));
        Assert.True(Tagged<GUIAnim>("UI_Height").enabled);
        Assert.Null(Find("Exit"));
        Assert.NotNull(Find("Back"));
        Assert.NotNull(Find("UI/Home"));
        Run(0.75f);
        Assert.Null(Find("UI/Home"));
        Assert.True(Find("UI_HeightLine/UP2").GetComponent<Image>().enabled);
        // Both arrows show until the first landing picks a direction; after rising only UP
        // remains, and DOWN goes 2 s later.
        Assert.True(Find("UI_HeightLine/DOWN2").GetComponent<Image>().enabled);

        JumpOntoRisingTap();
        Assert.True(Find("UI_HeightLine/UP").GetComponent<Image>().enabled);
        Assert.Null(Find("UI_HeightLine/UP2"));
        Assert.Null(Find("UI_HeightLine/DOWN2"));
        Run(2);
        Assert.Null(Find("UI_HeightLine/DOWN"));
    }
}
