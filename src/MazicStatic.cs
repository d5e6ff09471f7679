/*
 * Turns a spawn point into a platform after 0.2 seconds. Random.Range(0, 10) returns 0 to 9, so
 * values 0 to 2 give a 3-in-10 chance of Tap_Move, otherwise Tap_Static. The platform goes at this
 * x and y with z 0, scaled to (0.5, 0.2, 0.2) and placed under the Map when one exists. The
 * spawner then destroys itself.
 */
using UnityEngine;

public class MazicStatic : MonoBehaviour {

	private float time = 0.2f;

	// Use this for initialization
	void Start () {
	
		GetComponent<AudioSource> ().volume = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;

		if (time <= 0) {

			GameObject prefab = null;

			if (Random.Range (0, 10) <= 2) {
				prefab = Resources.Load("Tap_Move") as GameObject;
			} else {
				prefab = Resources.Load("Tap_Static") as GameObject;
			}
			
			GameObject platform = Instantiate(prefab, new Vector3(this.transform.position.x, 
			                                                   this.transform.position.y, 0), Quaternion.identity) as GameObject;

			platform.transform.localScale = new Vector3(0.5f, 0.2f, 0.2f);

			if(GameObject.FindGameObjectWithTag ("Map") != null){
				platform.transform.parent = GameObject.FindGameObjectWithTag ("Map").transform;
			}

			Destroy (this.gameObject);
		}
	}
}
