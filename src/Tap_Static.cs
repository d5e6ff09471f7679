using UnityEngine;

public class Tap_Static : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets a green emission tint once; this block never moves.
		GetComponent<Renderer>().material.SetColor("_Emission", new Color32(50, 180, 50, 255));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
