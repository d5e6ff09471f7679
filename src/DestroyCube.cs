using UnityEngine;

/// <summary>
/// Removes its object one second after it appears.
/// </summary>
public class DestroyCube : MonoBehaviour {

	float time = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if (time <= 0) {
			Destroy(gameObject);
		}
	}
}
