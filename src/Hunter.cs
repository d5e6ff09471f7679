/*
 * Spawns chests on tap platforms as the player climbs. After the player's PlayerManager reports
 * Started, each rise of GM.TapLineCount past the stored count triggers one attempt. Each attempt
 * picks a random Map child and, if it is a tap platform clone far enough along the current axis,
 * places a Chest one unit above it, turned 180 degrees, under the Map.
 */
using UnityEngine;

public class Hunter : MonoBehaviour {

	private GameManager GM;

	private Transform MAP;

	public GameObject Chest;

	private bool chk = false;

	private int count = 2;

	// Use this for initialization
	void Start () {

		GM = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();
		MAP = GameObject.FindGameObjectWithTag ("Map").transform;

	}

	// Update is called once per frame
	void Update () {

		if (GetComponent<PlayerManager> ().Started && !chk) {
			// The first attempt waits for one more line than exists at start.
			count = GM.TapLineCount+1;

			chk = true;
		}

		if (GM.TapLineCount >= count) {
			
			int num = Random.Range (0, MAP.childCount);

			Transform child = MAP.GetChild (num);

			if (child.name.Equals ("Tap(Clone)") || child.name.Equals ("Tap_Static(Clone)") || child.name.Equals ("Tap_Move(Clone)")) {
				
				if (GM.Axis == 1) {
					// For example, with AreaHeight 2 and TapLineCount 10, only children above y 6
					// qualify; axis -1 mirrors this below y -6.
					if (child.position.y > GM.AreaHeight * (GM.TapLineCount - 7)) {
						float x = child.position.x;
						float y = child.position.y + 1.0f;
						float z = 0.0f;

						GameObject instance = Instantiate (Chest, new Vector3 (x, y, z), Quaternion.identity) as GameObject;
						instance.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
						instance.transform.parent = GameObject.FindGameObjectWithTag ("Map").transform;
					}
				} else {
					if (child.position.y < -(GM.AreaHeight * (GM.TapLineCount - 7))) {
						float x = child.position.x;
						float y = child.position.y + 1.0f;
						float z = 0.0f;

						GameObject instance = Instantiate (Chest, new Vector3 (x, y, z), Quaternion.identity) as GameObject;
						instance.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
						instance.transform.parent = GameObject.FindGameObjectWithTag ("Map").transform;
					}
				}
			}

			// Count rises even when no chest is placed, so a jump of several lines gives one
			// attempt per frame until it catches up.
			count++;
		}

	}
}
