/*
 * Runs a fuse, picking a random 2 to 4.5 s when time is left at 0, then spawns ex rotated 90
 * degrees about x at its position and destroys itself; any collision plays its sound.
 */
using UnityEngine;

public class grenade_main : MonoBehaviour {

	public float time;

	public GameObject ex;
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;

		if (time == 0) {
			time = Random.Range (2.0f, 4.5f);

				}
	

	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if (time <= 0)
		{
			GameObject g = Instantiate(ex, transform.position, Quaternion.identity)as GameObject;
			g.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
			Destroy(gameObject);		
		}	
			
	}
	
	void OnCollisionEnter()
	{
		
		GetComponent<AudioSource>().Play();
	}
}
