/*
 * Randomizes the attached PlayerManager's acceleration and jump strengths at start. In the "Main"
 * scene it repeats every 3 seconds and ties music pitch to jump strength. Outside "Character" it
 * darkens the sky.
 */
using UnityEngine;

public class Pumkin : MonoBehaviour {

	private PlayerManager PM;
	private AudioSource Music;
	private bool Game;
	private float time = 3;

	// Use this for initialization
	void Start () {
		Game = Application.loadedLevelName.Equals("Main");
		Music = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>();
		if(!Application.loadedLevelName.Equals("Character")){
			Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color = new Color32(50,50,50,255);
		}
		PM = GetComponent<PlayerManager>();
		PM.Accel = Random.Range(8f, 15f);
		PM.Jump1 = Random.Range(1.8f, 4);
		PM.Jump2 = Random.Range(1.8f, 3.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Game){
			time -= Time.deltaTime;

			if(time <= 0){
				time = 3;
				PM.Jump1 = Random.Range(2f, 4.3f);
				// Everything follows Jump1. A Jump1 of 3 gives Accel 12.9, pitch 1 and Jump2 2.
				PM.Accel = PM.Jump1 * 4.3f;
				Music.pitch = PM.Jump1 / 3;
				PM.Jump2 = PM.Jump1 / 1.5f;
			}
		}
	}
}
