using UnityEngine;

public class Siren : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
        // It turns 7 degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(0,7,0));
	}
}
