using UnityEngine;

public class MainRank : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		// This needs an object tagged GooglePlay in the scene.
		GameObject.FindGameObjectWithTag ("GooglePlay").GetComponent<GooglePlay> ().Login ();
	}
}
