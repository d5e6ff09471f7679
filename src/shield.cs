using UnityEngine;

/// <summary>
/// Spins 7.5 degrees a frame, so the speed depends on frame rate.
/// </summary>
public class shield : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

		
		transform.Rotate(new Vector3(0,7.5f,0));
	}
}
