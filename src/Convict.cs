/*
 * Applies the Cop flag's speed and jump values every frame in the "Main" scene. Once per newly
 * reached tap line it may place a Water object above a random tap on the map. It reads
 * GameManager's line count and area height and PlayerManager's Started and Axis. count holds the
 * next line number that triggers a placement attempt.
 */
using UnityEngine;

public class Convict : MonoBehaviour {
	private GameManager GM;
	private PlayerManager PM;

	private Transform MAP;

	public GameObject Water;

	public bool Cop;

	public GameObject splash;

	bool Game;

	int count = 2;

	bool chk;

	// Use this for initialization
	void Start () {
		GetComponent<PlayerAudio>().SoundSub1();
		GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		PM = GetComponent<PlayerManager>();

		MAP = GameObject.FindGameObjectWithTag("Map").transform;

		Game = Application.loadedLevelName.Equals("Main");
	}
	
	// Update is called once per frame
	void Update () {
		if (Game) {

			if (PM.Started && !chk) {
				// The first attempt happens one line after the count at the moment the player
				// starts.
				count = GM.TapLineCount+1;
				chk = true;
			}

			if (Cop) {
				PM.Accel = 17;
				PM.Jump1 = 3.7f;
				PM.Jump2 = 2.9f;
				splash.SetActive(true);
			} else {
				PM.Accel = 11;
				PM.Jump1 = 2.8f;
				PM.Jump2 = 2.5f;
				splash.SetActive(false);
			}

			if (GM.TapLineCount >= count) {

				// The int Range excludes its upper bound, so only the first childCount-1 children
				// can be picked. A non-tap pick skips this line's attempt.
				int random = Random.Range(0,MAP.childCount-1);
				Transform child = MAP.GetChild(random);
				if (child.name.Equals("Tap(Clone)") || child.name.Equals("Tap_Static(Clone)") || child.name.Equals("Tap_Move(Clone)")) {
					if (PM.Axis == 1) {
					if (child.position.y > GM.AreaHeight * (GM.TapLineCount - 7)) {
						GameObject g = Instantiate(Water, new Vector3(child.position.x,child.position.y+1,0),Quaternion.identity) as GameObject;
						g.transform.rotation = Quaternion.Euler(new Vector3(-90,0,0));
						g.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
					}
					} else {
						if (child.position.y < -GM.AreaHeight * (GM.TapLineCount - 7)) {
							GameObject g = Instantiate(Water, new Vector3(child.position.x,child.position.y+1,0),Quaternion.identity) as GameObject;
							g.transform.rotation = Quaternion.Euler(new Vector3(-90,0,0));
							g.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
						}
					}
				}

				// count advances by one whether or not Water was placed.
				count++;
			}

		}
	}
}
