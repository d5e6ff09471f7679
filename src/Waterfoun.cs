using UnityEngine;

/// <summary>
/// Fountain that pushes the player upward while touching, and lasts a random 1.9 to 2.5 seconds.
/// </summary>
public class Waterfoun : MonoBehaviour {
	float time=2.2f;
	// Use this for initialization
	void Start () 
	{
		time = Random.Range (1.9f, 2.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		time -= Time.deltaTime;

		if (time <= 0) {
						Destroy (gameObject);
				}
	}

	void OnTriggerStay(Collider coll)
	{

		if (coll.tag.Equals ("Player")) {

			// VelocityChange ignores mass, so every character gains 0.09 upward speed per physics
			// step while inside.
			coll.GetComponent<Rigidbody>().AddForce(new Vector3(0,0.09f,0), ForceMode.VelocityChange);
				}

	}
}
