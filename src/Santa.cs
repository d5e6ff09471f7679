/*
 * On start, plays the PlayerAudio sub sound. Outside the scene named Character, it also spawns the
 * Snow effect as a child of the main camera and switches the SoundManager's audio source to the
 * Carol clip, restarting it.
 */
using UnityEngine;

public class Santa : MonoBehaviour {

    public GameObject Snow;
    public AudioClip Carol;

	// Use this for initialization
	void Start () {
		GetComponent<PlayerAudio>().SoundSub1();

        if (!Application.loadedLevelName.Equals("Character"))
        {
            GameObject snow = Instantiate(Snow, transform.position, Quaternion.identity) as GameObject;
            // As a camera child, the snow sits at local (0, 7, 5) and moves with the camera, but
            // its rotation is set in world space, so it ignores the camera's own tilt.
            snow.transform.parent = Camera.main.transform;

            snow.transform.localPosition = new Vector3(0, 7, 5);
            snow.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            snow.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().clip = Carol;
            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().Play();
        }
	}
	
	// Update is called once per frame
	void Update () {

	}
}
