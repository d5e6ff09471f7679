/*
 * Plays one-shot sound effects for a character: each public Sound method plays its clip on this
 * object's AudioSource, at the volume held by the SoundManager found in Start, and does nothing if
 * the clip or the source is missing.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour {

	public AudioClip Idle;
	public AudioClip Run;
	public AudioClip Jump1;
	public AudioClip Jump2;
	public AudioClip Jump3;
	public AudioClip Climb;
	public AudioClip ClimbJump;
	public AudioClip Land;

	public AudioClip Sub1;
	public AudioClip Sub2;
	public AudioClip Sub3;

	/// <summary>
	/// Set in Start and stays null if the object has no AudioSource, which silences every Sound
	/// method.
	/// </summary>
	private AudioSource audio;
	private SoundManager SC;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		// The Sound methods read SC only once audio is set, so a call made before Start returns
		// without playing.
		SC = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SoundIdle ()
	{
		if (Idle != null && audio != null)
		{
			// Volume is set again on every play, so a change to the SoundManager setting applies
			// from the next sound.
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Idle);
		}
	}
	
	public void SoundRun ()
	{
		if (Run != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Run);
		}
	}
	
	public void SoundJump1 ()
	{
		if (Jump1 != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Jump1);
		}
	}

	public void SoundJump2 ()
	{
		if (Jump2 != null && audio != null) 
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Jump2);
		}
	}

	public void SoundJump3 ()
	{
		if (Jump3 != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Jump3);
		}
	}

	public void SoundClimb ()
	{
		if (Climb != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Climb);
		}
	}

	public void SoundClimbJump ()
	{
		if (ClimbJump != null && audio != null) 
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(ClimbJump);
		}
	}

	/// <summary>
	/// Pirate.Start calls this; if this component's Start has not run yet, audio is still null and
	/// nothing plays.
	/// </summary>
	public void SoundSub1 ()
	{
		if (Sub1 != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Sub1);
		}
	}
	
	public void SoundSub2 ()
	{
		if (Sub2 != null && audio != null)
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Sub2);
		}
	}
	
	public void SoundSub3 ()
	{
		if (Sub3 != null && audio != null) 
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Sub3);
		}
	}

	public void SoundLand ()
	{
		if (Land != null && audio != null) 
		{
			audio.volume = SC.m_SoundVolume;
			audio.PlayOneShot(Land);
		}
	}
}
