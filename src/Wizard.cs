/*
 * In the Main scene only, every random 4.5 to 9 seconds spawns Magic one unit ahead along this
 * object's forward x, within a unit of its height and at z 0, with a random length of 0.4 to 0.8,
 * parented under the Map-tagged object when one exists.
 */
using UnityEngine;


public class Wizard : MonoBehaviour {
		
		public GameObject Magic;
		float time = 5;
		bool Game;
		
		// Use this for initialization
		void Start () {
				time = Random.Range (4.5f,9f);
			Game = Application.loadedLevelName.Equals ("Main");
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (Game) {
				time -= Time.deltaTime;
								if (time <= 0) {
										time = Random.Range (4.5f, 9.0f);
										GameObject magic = Instantiate (Magic, new Vector3(transform.position.x + transform.forward.x, transform.position.y + Random.Range(-1f,1f), 0), Quaternion.identity)as GameObject;
											magic.transform.localScale = new Vector3 (Random.Range (0.4f, 0.8f), 0.2f, 0.2f);
										if(GameObject.FindGameObjectWithTag("Map") != null)
										{
											magic.transform.parent =GameObject.FindGameObjectWithTag("Map").transform;
										}
								}				
						}
		}
}
