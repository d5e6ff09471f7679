/*
 * Drops barrels only in the Main scene: Update counts down a random time between timemin and
 * timemax, and each time it expires it spawns a barrel above the pirate and restarts the
 * countdown.
 */
using UnityEngine;

public class Pirate : MonoBehaviour {

	public GameObject barrel;
	private float time;
	private bool Game;

	public float timemin = 2f;
	public float timemax = 5f;

	// Use this for initialization
	void Start () 
	{
		time = Random.Range(timemin,timemax);
		Game = Application.loadedLevelName.Equals("Main");
		GetComponent<PlayerAudio>().SoundSub1();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Game)
		{
			time -= Time.deltaTime;
			if( time <= 0)
			{
				time = Random.Range(timemin,timemax);
				// Example: a pirate at x 3, y 1 spawns the barrel at an x between -2 and 8, at y
				// 11 and z 0.
				GameObject b = Instantiate(barrel,new Vector3(transform.position.x + Random.Range(-5f,5f),transform.position.y + 10f,0),Quaternion.identity) as GameObject;
				b.transform.rotation = Quaternion.Euler(new Vector3(Random.Range(-90f,90f),180,0));
				if(GameObject.FindGameObjectWithTag("Map")!=null)
				{
					b.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;	
				}
			}
		}
	}
}
