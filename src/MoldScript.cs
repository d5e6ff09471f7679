using UnityEngine;

public class MoldScript : MonoBehaviour {

	private Transform Player;

	private float t = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		t -= Time.deltaTime;

		// Every 0.5 s the y position snaps to the player's, keeping x and setting z to 0.
		if (t <= 0) {

			// The player is looked up on the first tick, then cached; while none exists the
			// position stays.
			if (Player == null && GameObject.FindGameObjectWithTag ("Player") != null) {
				Player = GameObject.FindGameObjectWithTag ("Player").transform;
			}

			if (Player != null) {
				transform.position = new Vector3 (transform.position.x, Player.position.y, 0);
			}

			t = 0.5f;
		}
	}
}
