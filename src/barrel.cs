/*
 * Plays its sound on any collision, and on each physics step the player stays in contact pushes it
 * with an explosion force of 40 within 0.5 units; volume comes from SoundManager.
 */
using UnityEngine;

public class barrel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision coll)
	{
		GetComponent<AudioSource>().Play();
		
	}
	
	void OnCollisionStay(Collision coll)
	{
		if (coll.transform.tag.Equals("Player")) {
			
			coll.transform.GetComponent<Rigidbody>().AddExplosionForce(40, transform.position, 0.5f);		
				
		}
	}
}
