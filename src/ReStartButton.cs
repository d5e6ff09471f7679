using UnityEngine;

public class ReStartButton : MonoBehaviour {

	private bool restart = false;
	private float limit = 0.3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The reload waits 0.3 s after the press, and music pitch is reset to 1, undoing any
		// change made during play.
		if (restart) {
			limit -= Time.deltaTime;
			if(limit <= 0){
				GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1;
				Application.LoadLevel("Main");
			}
		}
	}

	public void ReStart(){
		restart = true;
	}
}
