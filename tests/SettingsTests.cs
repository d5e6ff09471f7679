/*
 * Checks the options screen: the music, sound and joystick-size sliders load saved or default
 * values, write PlayerPrefs, and apply to the audio sources and controls. Also covers the sound
 * effect player, and checks that quitting writes the prefs file so a later start sees it. Values
 * are set through SendMessage on the named slider objects, as the UI would set them.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
    [Fact]
    public void SlidersStartAtSavedValuesAndSaveAndApplyNewOnes()
    {
        Run(1);
        // From cleared prefs the defaults are 0.7 for music, 0.9 for sound and 0.5 for size.
        Assert.Equal(0.7f, Find("Music").GetComponent<Slider>().value);
        Assert.Equal(0.9f, Find("Sound").GetComponent<Slider>().value);
        Assert.Equal(0.5f, Find("Size").GetComponent<Slider>().value);
        Assert.Equal(0.9f, Find("SoundVolume").GetComponent<AudioSource>().volume);
        Send("Music", "SetMusicVolume", 0.4f);
        Send("Sound", "SetSoundVolume", 0.3f);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Music"));
        // Music volume is applied to the SoundManager's AudioSource, while sound volume goes to
        // its m_SoundVolume field.
        Assert.Equal(0.4f, Tagged<AudioSource>("SoundManager").volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(0.3f, Tagged<SoundManager>("SoundManager").m_SoundVolume);

        Send("Size", "SetSize", 1f);
        Assert.Equal(1, PlayerPrefs.GetFloat("JoystickSize"));
        Application.LoadLevel("Main");
        Run(1.1f);
        Send("UI", "StartButton");
        Run(0.1f);
        Assert.Equal(1, Find("Size").GetComponent<Slider>().value);
        // At size 1 the jump button is scaled 1.5 and the control anchors shift to 45 and 30;
        // these are checked only after Main is reloaded and the controls are shown.
        Assert.Equal(1.5f, Find("GameController/Jump").transform.localScale.x);
        Assert.Equal(45, Find("GameController/Jump").GetComponent<ETCButton>().anchorOffet.x);
        Assert.Equal(30, Find("GameController/Move").GetComponent<ETCDPad>().anchorOffet.y);
    }

    [Fact]
    public void SoundEffecterKeepsOneListenerAndPlaysOnIdleOrNewSources()
    {
        Run(1);
        var effecter = Tagged<SoundEffecter>("SoundEffecter");
        var listener = Assert.Single(Object.FindObjectsOfType(typeof(AudioListener)));
        Assert.Same(effecter.gameObject, ((AudioListener)listener).gameObject);
        var clip = new AudioClip("Test");
        effecter.PlaySoundOneShot(clip);
        // A one-shot requested before 1.2 s is dropped rather than played.
        Assert.Null(effecter.GetComponent<AudioSource>().lastOneShot);

        Run(1.2f);
        Assert.Equal(Camera.main.transform.position, effecter.transform.position);
        effecter.PlaySoundOneShot(clip);
        Assert.Same(clip, effecter.GetComponent<AudioSource>().lastOneShot);
        Assert.Equal(0.9f, effecter.GetComponent<AudioSource>().volume);
        for (int i = 0; i < 20; i++)
        {
            foreach (var source in effecter.GetComponents<AudioSource>()) source.Play();
            effecter.PlaySoundOneShot(clip);
        }
        // Busy sources cause new ones to be added, but twenty rounds of this stop at 16 sources.
        Assert.Equal(16, effecter.GetComponents<AudioSource>().Length);

        Send("Sound", "SetSoundVolume", 0.25f);
        Run(0.5f);
        Send("UI", "StartButton");
        Run(0.1f);
        Send("GameController", "OnJump");
        Assert.Equal("Jump1", Player.GetComponent<AudioSource>().lastOneShot.name);
        // The player's jump sound uses the sound volume that was set before the round.
        Assert.Equal(0.25f, Player.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void ExitButtonQuitsAndWhatWasSavedIsThereNextStart()
    {
        Run(1);
        Send("Sound", "SetSoundVolume", 0.2f);
        Send("Exit", "onClick");
        Assert.True(Engine.QuitRequested);
        Assert.True(File.Exists(PlayerPrefs.FileName));
        Scenes.Start();
        Run(1);
        Assert.Equal(0.2f, Tagged<SoundManager>("SoundManager").m_SoundVolume);
        // First stays 2 and no tutorial popup opens, so the second start is treated as a returning
        // player.
        Assert.Equal(2, PlayerPrefs.GetInt("First"));
        Assert.Null(Find("UI_Popup/Tutorial(Clone)"));
    }
}
