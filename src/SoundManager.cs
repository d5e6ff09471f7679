/*
 * Holds the sound and music volumes that other scripts read, and persists across scene loads. On
 * start it restores both from PlayerPrefs; each setter saves its value, and MusicVolume also
 * applies it to the attached music source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public float m_SoundVolume = 1.0f;
    public float m_MusicVolume = 1.0f;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        //씬시작
        DontDestroyOnLoad(this);
        // The field defaults of 1 are the fallback when nothing was saved.
        SoundVolume(PlayerPrefs.GetFloat("Sound", m_SoundVolume));
        MusicVolume(PlayerPrefs.GetFloat("Music", m_MusicVolume));
    }

    void Update()
    {
    }

    public void MusicVolume(float m)
    {
        m_MusicVolume = m;
        GetComponent<AudioSource>().volume = m;
        PlayerPrefs.SetFloat("Music", m);
    }

    public void SoundVolume(float m)
    {
        m_SoundVolume = m;
        PlayerPrefs.SetFloat("Sound", m);
    }
}
