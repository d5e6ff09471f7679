/*
 * Runs on the splash screen: on the first launch it stores a default character, volumes and 100
 * gold, and on every launch it resets ADCount to 3. After half a second it loads the Main scene.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	private string s;
	private string d;

	private float t = 0.5f;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("First") == 0) {		
			PlayerPrefs.SetString ("Player", "C_Ninja");

			PlayerPrefs.SetString ("MyCharacter", "C_Ninja");

			PlayerPrefs.SetFloat ("Music", 0.7f);
			PlayerPrefs.SetFloat ("Sound", 0.9f);	

			PlayerPrefs.SetInt ("First", 1);

			PlayerPrefs.SetInt ("Gold", 100);

			// The default volumes are also pushed to the SoundManager here.
			GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager>().SoundVolume(0.9f);
			GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager>().MusicVolume(0.7f);
		}

		PlayerPrefs.SetInt ("ADCount", 3);
	}

	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;

		if (t <= 0) {
			Application.LoadLevel ("Main");
		}
	}
}
