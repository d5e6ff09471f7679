using UnityEngine;

public class Tap_Move : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The blue emission marks the moving type.
        GetComponent<Renderer>().material.SetColor("_Emission", new Color32(50, 200, 255, 255));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
