/*
 * Runs a timed thruster. While on, firetime grows and each frame adds upward velocity, switching
 * off past 2.5. While off, firetime drains at 0.75 speed, showing eff2, so a full burn cools for
 * about 3.3 s.
 */
using UnityEngine;

public class Robot : MonoBehaviour {

	public GameObject eff;
	public GameObject eff2;

	public float firetime;
	public bool on = false;

	// Use this for initialization
	void Start () {
		GetComponent<PlayerAudio>().SoundSub1();
	}
	
	// Update is called once per frame
	void Update () {
		if (!on) {
			if(firetime > 0){
				firetime -= Time.deltaTime*0.75f;
				eff2.SetActive(true);
			} else {
				eff2.SetActive(false);
			}
			eff.SetActive(false);
		} else {
			firetime += Time.deltaTime;
			// Added per frame, not scaled by time, so total lift grows with the frame count.
			GetComponent<Rigidbody>().AddForce(0,0.092f,0,ForceMode.VelocityChange);
			eff.SetActive(true);
			eff2.SetActive(false);
			if(firetime > 2.5f){
				on = false;
			}
		}
	}
}
