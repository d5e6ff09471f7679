/*
 * Covers the gift-box draw at the end of a round and the per-character themes. EndRoundAndPick
 * finishes a round, then presses Pick and waits 3 s for the draw, which the tests expect to give
 * C_Girl. Theme tests start a character and read the sky image, the tagged SoundManager's
 * AudioSource and the camera's background children.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrawTests : Play
{
    static void EndRoundAndPick(string owned)
    {
        StartRound();
        // The tests that follow expect this character from the draw.
        PlayerPrefs.SetString("Char", "C_Girl");
        PlayerPrefs.SetString("MyCharacter", owned);
        JumpOntoRisingTap();
        FallOff();
        Send("UI/End/Pick", "OnClick");
        Run(3);
    }

    [Fact]
    public void GiftBoxBreaksAndDrawsANewCharacterThenPickEndReturnsToEndScreen()
    {
        EndRoundAndPick("C_Ninja");
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("0", Text("UI_Gold"));
        Assert.Equal("C_Ninja:C_Girl", PlayerPrefs.GetString("MyCharacter"));
        Assert.Equal("C_Girl", PlayerPrefs.GetString("Player"));
        Assert.Equal("C_Girl(Clone)", Player.name);
        // Checked to 3 decimal places.
        Assert.Equal(180, Player.transform.eulerAngles.y, 3);
        Assert.Equal("Girl", Text("UI_Height"));
        Assert.Null(GameObject.FindGameObjectWithTag("UI_TryAgain"));
        Assert.False(Find("UI/End/Pick").GetComponent<Button>().enabled);
        // No head-start offer is shown after the draw.
        Assert.Null(Find("UI_Popup/UP"));

        Send("UI_Popup/PickEnd(Clone)", "OnClick");
        Run(0.1f);
        Assert.Null(Player);
        Assert.NotNull(Find("UI/End"));
        Assert.Null(GameObject.FindGameObjectWithTag("UI_Height"));
        Assert.Null(Find("UI_Popup/PickEnd(Clone)"));
    }

    [Fact]
    public void DrawingAnOwnedCharacterShowsTryAgainAndKeepsTheList()
    {
        EndRoundAndPick("C_Ninja:C_Girl");
        Assert.NotNull(GameObject.FindGameObjectWithTag("UI_TryAgain"));
        Assert.Equal("C_Ninja:C_Girl", PlayerPrefs.GetString("MyCharacter"));
        Assert.Equal("C_Girl(Clone)", Player.name);
        Send("UI_Popup/PickEnd(Clone)", "OnClick");
        Run(0.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("UI_TryAgain"));
    }

    [Fact]
    public void SantaBringsSnowAndCarolAndADrawRestoresTheDefaults()
    {
        StartAs("C_SantaClaus");
        var music = Tagged<AudioSource>("SoundManager");
        Assert.Equal("Carol", music.clip.name);
        Assert.NotNull(Camera.main.transform.Find("Snow(Clone)"));
        // Gray and half pitch are set first, so white and pitch 1 afterwards prove the draw
        // restored them.
        Camera.main.transform.Find("Background/Sky").GetComponent<Image>().color = Color.gray;
        music.pitch = 0.5f;
        PlayerPrefs.SetString("Char", "C_Girl");
        JumpOntoRisingTap();
        FallOff();
        Send("UI/End/Pick", "OnClick");
        Run(3);
        Assert.Equal(1, music.pitch);
        Assert.Null(Camera.main.transform.Find("Snow(Clone)"));
        Assert.True(Camera.main.transform.Find("Background/Sky").GetComponent<Image>().color == Color.white);
        // Cloud0 scale 1 is checked too, after the Santa theme.
        Assert.Equal(1, Camera.main.transform.Find("Background/PanelCloud/Cloud0").localScale.x);
    }

    [Theory]
    [InlineData("C_SnowMan", 180, 180, 1.1f)]
    [InlineData("C_WoodMan", 150, 150, 1)]
    [InlineData("C_Zombie", 100, 255, 0.4f)]
    [InlineData("C_Naut", 50, 50, 0.9f)]
    [InlineData("C_CaptainSpacey", 50, 50, 0.9f)]
    [InlineData("C_Pumkin", 50, 50, -1)]
    public void ThemesTintTheSkyAndSetTheMusicPitch(string character, byte red, byte green, float pitch)
    {
        StartAs(character);
        // Color32 turns the sky's color into bytes, so red and green compare as 0–255 values.
        Color32 sky = Camera.main.transform.Find("Background/Sky").GetComponent<Image>().color;
        Assert.Equal(red, sky.r);
        Assert.Equal(green, sky.g);
        if (pitch > 0) Assert.Equal(pitch, Tagged<AudioSource>("SoundManager").pitch);
    }

    [Fact]
    public void SpaceThemesFlyUfosAndSpaceyThrowsPans()
    {
        StartAs("C_CaptainSpacey");
        Assert.Equal("UFO", Tagged<GameManager>("Manager").Jet.name);
        Assert.Equal(3, Camera.main.transform.Find("Background/PanelCloud").GetComponent<UIPackToonyCloudManager>().m_MinSpeed);
        Assert.Equal(0.01f, Camera.main.transform.Find("Background/PanelCloud/Cloud1").localScale.x);
        bool thrown = false;
        // Up to 250 steps (5 s) for a pan to appear under Map.
        for (int i = 0; i < 250 && !thrown; i++)
        {
            Run(0.02f);
            thrown = Find("Map/pan(Clone)") != null;
        }
        Assert.True(thrown);
    }
}
