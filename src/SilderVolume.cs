/*
 * Backs a volume slider. Start loads the saved Music or Sound level into the slider, chosen by the
 * Music flag, and the two setters forward a new value to SoundManager, which applies and saves it.
 */
using UnityEngine;

public class SilderVolume : MonoBehaviour {
    public bool Music;

    // Use this for initialization
    void Start () {
        if (Music)
        {
            GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Music");
        }
        else
        {
            GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Sound");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetMusicVolume(float m)
    {
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().MusicVolume(m);
    }

    public void SetSoundVolume(float m)
    {
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().SoundVolume(m);
    }
}
