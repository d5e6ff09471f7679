using UnityEngine;

/// <summary>
/// Trigger sensor for climbing; Climbs holds for 0.2 s after the last contact to ride over short
/// gaps.
/// </summary>
public class Climb : MonoBehaviour {

	public bool Climbs;
	public bool JumpClimb;

	float time = 0.2f;
	float jumptime = 0.2f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (time <= 0) {
			Climbs = false;
		} else {
			time -=Time.deltaTime;
		}
		// JumpClimb comes back on 0.1 s after a fresh contact, so a jump cannot fire the moment a
		// climb begins.
		if (jumptime <= 0) {
			JumpClimb = true;
		} else {
			jumptime -=Time.deltaTime;
		}
	}
	
	public void OnTriggerEnter(Collider coll) {
		// Coins, UI walls, wind and cops never count as climbable.
		if (!coll.tag.Equals("Coin") && !coll.tag.Equals("UI_Wall") && !coll.tag.Equals("Wind") && !coll.tag.Equals("AI_Cop")) {
			
			if (coll.tag.Equals("Tap")) {
				coll.GetComponent<Tap>().tap = true;
				// Touching a Tap platform marks it tapped and resets its timer to 0.38.
				coll.GetComponent<Tap>().tapcurrnt = 0.38f;
			}
			// The climb sound plays only at the start of a climb, when Climbs is still false.
			if (!coll.tag.Equals("Coin") && !Climbs && transform.parent.GetComponent<PlayerAudio>() != null) {
				transform.parent.GetComponent<PlayerAudio>().SoundClimb();
			}
			JumpClimb = false;
			jumptime = 0.1f;
		}
	}
	
	public void OnTriggerStay(Collider coll) {
		if (!coll.tag.Equals("Coin") && !coll.tag.Equals("UI_Wall") && !coll.tag.Equals("Wind") && !coll.tag.Equals("AI_Cop")) {
			
			if (coll.tag.Equals("Tap")) {
				coll.GetComponent<Tap>().tap = true;
				coll.GetComponent<Tap>().tapcurrnt = 0.38f;
			}
			Climbs = true;
			time = 0.2f;
		}
	}
	
	public void OnTriggerExit() {
		Climbs = false;
	}
}
