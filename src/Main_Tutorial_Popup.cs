using UnityEngine;

public class Main_Tutorial_Popup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick_Pass(){
		// This removes the parent, which is the whole popup.
		Destroy (transform.parent.gameObject);
	}

	public void OnClick_Tuto(){
		// This leaves the current scene for Tutorial.
		Application.LoadLevel ("Tutorial");
	}
	
}
