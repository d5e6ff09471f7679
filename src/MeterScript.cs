/*
 * Builds a distance label once from its anchored height times ten, so y 5 reads "50m" six times
 * between dash runs. The label destroys itself once the player is more than 7 units past it in the
 * direction of GM.Axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeterScript : MonoBehaviour {

	private GameManager GM;

	// Use this for initialization
	void Start () {

		string s = " - - - - - ";
		string x = (GetComponent<RectTransform> ().anchoredPosition3D.y * 10) + "m";

		GetComponent<Text> ().text = s + x + s + x + s + x + s + x + s + x + s + x + s;
		GM = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();
	}

	// Update is called once per frame
	void Update () {

		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			if (GM.Axis == 1) {
				if (GameObject.FindGameObjectWithTag ("Player").transform.position.y - this.transform.position.y > 7.0f) {				
					Destroy (this.gameObject);
				}
			} else if (GM.Axis == -1) {
				if (GameObject.FindGameObjectWithTag ("Player").transform.position.y - this.transform.position.y < -7.0f) {				
					Destroy (this.gameObject);
				}
			}
		}
	}
}
