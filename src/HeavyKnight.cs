/*
 * Cycles a shield: while it is down a timer counts to zero, then raises it with a sound; a raised
 * shield stays up until Hit arms its drop.
 */
using UnityEngine;

public class HeavyKnight : MonoBehaviour {

	public bool Shield = false;

	public GameObject shield;

	private float time = 3.0f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(Shield && time>0.0f){
			time -= Time.deltaTime;

			if(time<=0.0f){
				
				time = Random.Range(5.0f, 15.0f);

				Shield = false;

				shield.SetActive(Shield);
			}
		}else if(!Shield){
			time -= Time.deltaTime;
			if(time<=0.0f){

				GetComponent<PlayerAudio>().SoundSub1();
				
				Shield = true;

				shield.SetActive(Shield);
			}
		}
	}
	public void Hit(){
		// Time is at or below zero only while the shield is up and unhit, so repeated hits never
		// extend the one-second drop.
		if (time <= 0.0f) {
			time = 1.0f;		
		}
	}
}
