/*
 * Alternates a character between a calm phase of 8 to 25 s with normal PlayerManager values and a
 * boosted phase of 6 to 12 s with higher values and the splash shown. The values are written every
 * frame, and a sound plays as each boost begins.
 */
using UnityEngine;

public class Cop : MonoBehaviour {


	private PlayerManager PM;

	private bool Cops;

	public GameObject splash;
	public float CopDelayTime = 1;
	public float CopTime = 1;

	// Use this for initialization
	void Start () {
		PM = GetComponent<PlayerManager>();
		CopDelayTime = Random.Range(8f,25f);
		CopTime = Random.Range(6f,12f);
	}
	
	// Update is called once per frame
	void Update () {
		if (CopDelayTime > 0) {
			PM.Accel = 11;
			PM.Jump1 = 2.8f;
			PM.Jump2 = 2.5f;
			splash.SetActive(false);
			CopDelayTime -= Time.deltaTime;
			if (CopDelayTime <= 0) {
				CopTime = Random.Range(6f,12f);
				GetComponent<PlayerAudio>().SoundSub1();
			}
		} else {
			PM.Accel = 15;
			PM.Jump1 = 3.3f;
			PM.Jump2 = 2.9f;
			splash.SetActive(true);
			CopTime -= Time.deltaTime;
			if (CopTime <= 0) {
				CopDelayTime = Random.Range(8f,25f);
			}
		}
	}
}
