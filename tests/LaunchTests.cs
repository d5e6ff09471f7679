/*
 * Checks first-launch defaults and what a relaunch through Application.Quit and Scenes.Start
 * keeps.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Play
{
    [Fact]
    public void FirstStartSavesDefaultsAndLaterStartKeepsThem()
    {
        Run(0.3f);
        // Logo shows at 0.3 s, and Main has loaded by 0.6 s.
        Assert.Equal("Logo", Application.loadedLevelName);
        Assert.Equal("C_Ninja", PlayerPrefs.GetString("Player"));
        Assert.Equal("C_Ninja", PlayerPrefs.GetString("MyCharacter"));
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("Music"));
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(0.9f, Tagged<SoundManager>("SoundManager").m_SoundVolume);
        Assert.Equal(1, PlayerPrefs.GetInt("First"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(3, PlayerPrefs.GetInt("ADCount"));
        Run(0.3f);
        Assert.Equal("Main", Application.loadedLevelName);

        PlayerPrefs.SetInt("Gold", 40);
        PlayerPrefs.SetInt("ADCount", 7);
        Application.Quit();
        Scenes.Start();
        // Gold set to 40 survives the relaunch, First counts up to 2, and ADCount returns to 3
        // although it was set to 7.
        Run(0.3f);
        Assert.Equal(40, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("First"));
        Assert.Equal(3, PlayerPrefs.GetInt("ADCount"));
    }
}
