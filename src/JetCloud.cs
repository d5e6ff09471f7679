using UnityEngine;

public class JetCloud : MonoBehaviour {

	public GameObject cloud;

	public int count;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// A puff spawns every second physics step, only while Jet keeps this component enabled.
		if (count % 2 == 0) {
			Instantiate (cloud, transform.position, Quaternion.Euler(0, 0, Random.Range (-50.0f, 50.0f)));
		}
		count++;
	}
}
