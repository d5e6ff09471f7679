/*
 * Switches a character between a small normal form at scale 0.35 and a full-size turbo form with
 * higher PlayerManager acceleration and jump values. Turbo starts a timed boost. Update shrinks
 * back and restores the normal values when the timer runs out.
 */
using UnityEngine;

public class Chef : MonoBehaviour {

	bool turbo;
	float time = 1;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (time > 0) {
			time -= Time.deltaTime;
		}

		if (turbo) {
			if (transform.localScale.x != 1) {
				// Below 0.9 the scale eases toward 1 at a rate of 3 per second. Above 0.9 it snaps
				// to 1.
				if (transform.localScale.x < 0.9f) {
					float scale = Mathf.Lerp(transform.localScale.x, 1,3 * Time.deltaTime);
					transform.localScale = new Vector3(scale,scale,scale);
				} else if (transform.localScale.x > 0.9f) {
					transform.localScale = new Vector3(1,1,1);
				}
			}

			// The timer starts at 1, so the first Turbo call within the first second only extends
			// it.
			if (time <= 0) {
				turbo = false;
				GetComponent<PlayerManager>().Accel = 11;
				GetComponent<PlayerManager>().Jump1 = 2.9f;
				GetComponent<PlayerManager>().Jump2 = 2.5f;
				GetComponent<PlayerAudio>().SoundSub2();
			}
		} else {
			if (transform.localScale.x != 0.35f) {
				if (transform.localScale.x > 0.4f) {
					float scale = Mathf.Lerp(transform.localScale.x, 0.35f,3 * Time.deltaTime);
					transform.localScale = new Vector3(scale,scale,scale);
				} else if (transform.localScale.x < 0.4f) {
					transform.localScale = new Vector3(0.35f,0.35f,0.35f);
				}
			}
		}
	}

	public void Turbo() {
		// A call while the timer still runs adds 2 to 4 seconds. This lengthens an active turbo or
		// delays the next one.
		if (time <= 0) {
			turbo = true;
			time = Random.Range(3f,5f);

			GetComponent<PlayerManager>().Accel = 15;
			GetComponent<PlayerManager>().Jump1 = 3.6f;
			GetComponent<PlayerManager>().Jump2 = 2.8f;
			GetComponent<PlayerAudio>().SoundSub3();
		} else {
			time += Random.Range(2f,4f);
		}
	}
}
