/*
 * Acts as the player's ground sensor on a child object. Contacts with anything except coins, UI
 * walls, wind and AI cops mark Tap platforms as tapped. Entering one plays a landing sound unless
 * already landed. Staying sets the land flags at most every 0.2 seconds, and Land and Lands lapse
 * 0.5 seconds after the last refresh. Land2 and Land3 are set here but never cleared here.
 */
using UnityEngine;

public class LandCheck : MonoBehaviour {

	public bool Land = false;

	public bool Land2 = false;
	public bool Land3 = false;

	private float time = 0.5f;

	private float ntime = 0.2f;

	public bool Lands = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		ntime -= Time.deltaTime;

		if (time <= 0.0f) {
			Lands = false;
			Land = false;
		}
	}

	public void OnTriggerEnter(Collider coll){
		if(!coll.tag.Equals("Coin") && !coll.tag.Equals("UI_Wall") && !coll.tag.Equals("Wind") && !coll.tag.Equals("AI_Cop")){

			if (coll.tag.Equals ("Tap")) {
				coll.GetComponent<Tap> ().tap = true;

				// Only the Bouncy Ball character also sets the platform's tapdelaytime to 0.25.
				if(transform.parent.GetComponent<PlayerManager>().Name.Equals("Bouncy Ball")){
					coll.GetComponent<Tap> ().tapdelaytime = 0.25f;
				}

				coll.GetComponent<Tap> ().tapcurrnt = 0.38f;
			}

			if (!Lands) {
				if (transform.parent.GetComponent<PlayerAudio> () != null) {
					transform.parent.GetComponent<PlayerAudio> ().SoundLand ();
				}
			}
		}
	}

	public void OnTriggerStay(Collider coll){
		if(!coll.tag.Equals("Coin") && !coll.tag.Equals("UI_Wall") && !coll.tag.Equals("Wind") && !coll.tag.Equals("AI_Cop")){

			if (coll.tag.Equals ("Tap")) {
				coll.GetComponent<Tap> ().tap = true;

				if(transform.parent.GetComponent<PlayerManager>().Name.Equals("Bouncy Ball")){
					coll.GetComponent<Tap> ().tapdelaytime = 0.25f;
				}

				coll.GetComponent<Tap> ().tapcurrnt = 0.38f;
			}

			if (ntime <= 0.0f) {
				Land = true;
				Land2 = true;
				Land3 = true;
				
				Lands = true;
				time = 0.5f;
				ntime = 0.2f;
			}
		}
	}

	public void OnTriggerExit(Collider coll){


		// Leaving any collider clears only Land; Lands and the other flags keep their values until
		// the timer runs out.
		Land = false;
	}


}
