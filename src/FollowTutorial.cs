using UnityEngine;

public class FollowTutorial : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Uses fixedDeltaTime inside Update, so the easing rate does not follow the real frame
		// time.
		transform.position = new Vector3 (Target.position.x, Mathf.Lerp(transform.position.y, Target.position.y+0.8f, 2*Time.fixedDeltaTime), -5);
	}
}
