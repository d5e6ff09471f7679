using UnityEngine;

public class MapManager : MonoBehaviour {

	private int count = 0;

	private GameManager GM;

	private GameObject Player;

	// Use this for initialization
	void Start () {
	
		GM = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();

		Player = GameObject.FindGameObjectWithTag ("Player");

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (Player == null) {
			Player = GameObject.FindGameObjectWithTag ("Player");
		}

		// One child is checked per physics step, cycling back to 0 past the end; none while no
		// player exists.
		if (Player != null && this.transform.childCount > count) {

			// Children more than 7 units behind the player are removed. Any Axis other than 1 or
			// -1 removes nothing.
			if (GM.Axis == 1) {
				if (Player.transform.position.y - this.transform.GetChild(count).transform.position.y > 7.0f) {

					// The index stays put because the next sibling moves into this slot once the
					// destroy takes effect.
					Destroy (this.transform.GetChild (count).gameObject);
					count--;
				}
			} else if (GM.Axis == -1) {
				if (Player.transform.position.y - this.transform.GetChild(count).transform.position.y < -7.0f) {
					
					Destroy (this.transform.GetChild (count).gameObject);
					count--;
				}
			}

			count++;
		} else {
			count = 0;
		}
	}
}
