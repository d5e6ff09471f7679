using UnityEngine;

public class SoundVolumeSet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This reads the sound volume from a SoundManager on the same object.
        GetComponent<AudioSource>().volume = GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
