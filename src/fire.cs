/*
 * A player entering the trigger spawns water one unit below, tipped 90 degrees about x, and starts
 * a one-second countdown before the fire removes itself; each entry spawns more water.
 */
using UnityEngine;

public class fire : MonoBehaviour {

	public GameObject water;
	// Use this for initialization
	void Start () {
		
	}

	bool del;
	float time=1;
	// Update is called once per frame
	void Update () {
		
		if(del)
		{
			time-=Time.deltaTime;
			if(time <= 0)
			{
				Destroy(gameObject);
				
			}		
				
		}
	}

	
	void OnTriggerEnter(Collider coll)
	{
		if (coll.tag.Equals ("Player")) {
			del = true;
			GameObject w = Instantiate(water, new Vector3(transform.position.x, transform.position.y -1 ,transform.position.z), Quaternion.identity)as GameObject;
			w.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
		}
	}
}
