/*
 * Works in two phases: for the first 0.5 s a player entering the trigger gets an explosion force
 * of 200 within 2.5 units; then chk is set and, 2 s later, the object is destroyed.
 */
using UnityEngine;

public class grenade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	bool chk;
	float time = 0.5f;
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		
		if (time <= 0 && !chk)
						{
				chk = true;
				time = 2;		
						}else if(time <=0 && chk )
						{
				Destroy(gameObject);
						}	
			

	}


	void OnTriggerEnter(Collider coll)
	{
		if (coll.tag.Equals ("Player") && !chk) {
			coll.GetComponent<Rigidbody>().AddExplosionForce(200, transform.position, 2.5f);	
		}			
	}
}
