using UnityEngine;

/// <summary>
/// On start, optionally frees and pushes the children apart, plays a sound, then destroys itself
/// after delay.
/// </summary>
public class DestroyObject : MonoBehaviour {

	public AudioClip destroySound;

	public float delay;
	public bool destroyChildren;
	public float pushChildAmount;

	// Use this for initialization
	void Start () {
	
		// Create an array of transforms
		Transform[] tc = new Transform[transform.childCount];
	
		
		// Fill array with sub-objects
		for (int i = 0; i < transform.childCount; i++) {
			// Children are saved before DetachChildren, which would empty the list.
			tc[i] = transform.GetChild(i);
		}
		
		
		// If the objects are not to be destroyed with the main object,
		// detach all children.
		if (!destroyChildren) {
			transform.DetachChildren();
		}
		
		
		// Go through all children..
		foreach (Transform t in tc) {
			// .. and if they have an attatched rigidbody and pushChildAmount is not 0, push them away from the center.
			if (t.GetComponent<Rigidbody>() && pushChildAmount != 0) {
				// Get direction from object center to child
				Vector3 dir = t.position - transform.position;
				
				// Push child in that direction, multiplied by pushChildAmount
				t.GetComponent<Rigidbody>().AddForce(dir * pushChildAmount, ForceMode.Force);
				
				// Add a bit of random spin to that change as well
				t.GetComponent<Rigidbody>().AddTorque(Random.insideUnitSphere, ForceMode.Force);
				
			}
		}
		
		// If there is a destroySound, play it.
		if (destroySound) {
			// PlayClipAtPoint keeps playing after this object is gone.
			AudioSource.PlayClipAtPoint(destroySound, transform.position);
		}
		
		// Destroy this object.
		Destroy(gameObject, delay);
	}
	
}
