/*
 * Plays short UI and game clips through a pool of AudioSources on the object holding the
 * AudioListener. Start leaves listeners only on SoundEffecter objects, and this object follows the
 * main camera each frame. PlaySoundOneShot reuses an idle source, or adds one while under
 * m_MaxAudioSource. The Play_ methods each route their own inspector clip through it.
 */
using UnityEngine;

public class SoundEffecter : MonoBehaviour {

    public AudioClip m_ButtonBack;
    public AudioClip m_ButtonClick;
    public AudioClip m_ButtonNo;
    public AudioClip m_ButtonPick;
    public AudioClip m_ButtonYes;
    public AudioClip GetCoin;
    public AudioClip GameEnd;

    /// <summary>
    /// Upper limit on pooled sources; when this many exist and all are playing, further requests
    /// are dropped.
    /// </summary>
    public int m_MaxAudioSource = 8;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        InitAudioListener();
        // Only the first AudioSource gets the saved Sound volume here; each pooled source takes
        // SoundManager's m_SoundVolume when it plays.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sound");
    }

    void Update()
    {
        // Keeping this object at the camera places the listener, and so 3D attenuation, at the
        // view.
        transform.position = Camera.main.transform.position;
    }

    void InitAudioListener()
    {
        // Every AudioListener on an object without a SoundEffecter is removed, and one is added
        // here if missing.
        AudioListener[] t_all_listener = GameObject.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
        foreach (AudioListener li_check in t_all_listener)
        {
            if (li_check.gameObject.GetComponent<SoundEffecter>() == null)
            {
                Destroy(li_check);
            }
        }

        AudioListener t_listener = this.gameObject.GetComponent<AudioListener>();
        if (t_listener == null)
        {
            t_listener = this.gameObject.AddComponent<AudioListener>();
        }
    }

    public void PlaySoundOneShot(AudioClip pAudioClip)
    {
        if (pAudioClip == null)
        {
            return;
        }

        // Requests in the first 1.5 seconds after a level loads are ignored.
        if (Time.timeSinceLevelLoad < 1.5f)
        {
            return;
        }

        // The pool lives on whichever AudioListener FindObjectOfType returns; after
        // InitAudioListener, that is one on a SoundEffecter object.
        AudioListener t_cLi = GameObject.FindObjectOfType(typeof(AudioListener)) as AudioListener;

        if (t_cLi != null)
        {
            bool t_bPlay = false;

            AudioSource[] t_sources = t_cLi.gameObject.GetComponents<AudioSource>();
            if (t_sources.Length > 0)
            {
                // The first source that is not playing takes the clip; e.g. with three sources
                // where the first two are busy, the third plays it.
                for (int i = 0; i < t_sources.Length; ++i)
                {
                    if (t_sources[i].isPlaying == false)
                    {
                        // 음을 울린다
                        t_sources[i].volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
                        t_sources[i].PlayOneShot(pAudioClip);

                        t_bPlay = true;
                        break;
                    }
                }
            }

            // Check
            if (t_bPlay == false && t_sources.Length < m_MaxAudioSource)
            {
                // 음을 울린다
                AudioSource t_source = t_cLi.gameObject.AddComponent<AudioSource>();
                // A source is added only when none was idle and the count is under
                // m_MaxAudioSource; e.g. with 8 busy sources and the default limit, the clip is
                // dropped.
                t_source.rolloffMode = AudioRolloffMode.Linear;
                t_source.playOnAwake = false;
                t_source.PlayOneShot(pAudioClip);
                t_source.volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
            }

        }
    }

    /// <summary>
    /// Each Play_ method passes its inspector clip, and an unassigned clip makes it a no-op through
    /// the null check.
    /// </summary>
    public void Play_SoundBack()
    {
        PlaySoundOneShot(this.m_ButtonBack);
    }


    public void Play_SoundClick()
    {
        PlaySoundOneShot(this.m_ButtonClick);
    }


    public void Play_SoundNo()
    {
        PlaySoundOneShot(this.m_ButtonNo);
    }


    public void Play_SoundPick()
    {
        PlaySoundOneShot(this.m_ButtonPick);
    }

    public void Play_SoundYes()
    {
        PlaySoundOneShot(this.m_ButtonYes);
    }

    public void Play_GetCoin()
    {
        PlaySoundOneShot(this.GetCoin);
    }

    public void Play_GameEnd()
    {
        PlaySoundOneShot(this.GameEnd);
    }
}
