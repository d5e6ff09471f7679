/*
 * Loads the "Character" scene 0.3 seconds after OnClick arms the countdown.
 */
using UnityEngine;

public class CharacterButton : MonoBehaviour {

	bool restart;
	float limit = 0.3f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (restart) {
			limit-=Time.deltaTime;
			if (limit <= 0) {
				Application.LoadLevel("Character");
			}
		}
	}

	public void OnClick() {
		restart = true;
	}
}
