using UnityEngine;

public class SuperCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<PlayerAudio>().SoundSub1();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collision at all plays the second sound.
    /// </summary>
    public void OnCollisionEnter()
    {
        GetComponent<PlayerAudio>().SoundSub2();
    }
}
