/*
 * Scales a control from the saved JoystickSize, with a stored 0 read as 0.5 so the default factor
 * is 1; that factor also scales the D-pad offset (25, 20) or the button offset (30, 30).
 */
using UnityEngine;

public class JoystickSize : MonoBehaviour {

	public bool Move = false;

	// Use this for initialization
	void Start () {

		float Size = PlayerPrefs.GetFloat ("JoystickSize");

		if (Size == 0) {
			Size = 0.5f;
		}

		GetComponent<RectTransform> ().localScale = new Vector3 (Size + 0.5f, Size + 0.5f, Size + 0.5f);
		
		if (Move) {
			GetComponent<ETCDPad>().anchorOffet = new Vector2(25 * (Size+0.5f), 20 * (Size+0.5f));
		} else {
			GetComponent<ETCButton>().anchorOffet = new Vector2(30 * (Size+0.5f), 30 * (Size+0.5f));
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
