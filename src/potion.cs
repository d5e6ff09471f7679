/*
 * Launches a randomly typed potion upward and applies its effect to a Teacher player it hits.
 * Start picks one of five types, colors the Potion child to match, and adds an upward velocity
 * change of 2.5 plus the player's current vertical speed, so it rises relative to the player. Type
 * 4, black, applies no effect and instead explodes into ex when time runs out.
 */
using UnityEngine;

public class potion : MonoBehaviour {

	// Use this for initialization
	int type;
	public GameObject ex;
	public float time = 1.5f;

	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
		// Random.Range with ints excludes the upper bound, giving 0 to 4.
		type = Random.Range (0, 5);

		if (type == 0) {
			transform.FindChild("Potion").GetComponent<Renderer>().material.SetColor("_Color", new Color32(255, 255, 125,255));		
		}else if(type == 1){
			transform.FindChild("Potion").GetComponent<Renderer>().material.SetColor("_Color", new Color32(10, 80,255,255));		
		}else if(type == 2){
			transform.FindChild("Potion").GetComponent<Renderer>().material.SetColor("_Color", new Color32(255, 40,40,255));		
		}else if(type == 3){
			transform.FindChild("Potion").GetComponent<Renderer>().material.SetColor("_Color", new Color32(140, 220,50,255));		
		}else if(type == 4){
			transform.FindChild("Potion").GetComponent<Renderer>().material.SetColor("_Color", new Color32(0, 0,0,255));		

				}
				float playerYvelocity = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().velocity.y;
				GetComponent<Rigidbody> ().AddForce (new Vector3(0,2.5f + playerYvelocity,0), ForceMode.VelocityChange);	

	}
	
	// Update is called once per frame
	void Update () {
		if(type ==4)
		{
			time -= Time.deltaTime;
			if(time <= 0)
			{
				GameObject g = Instantiate(ex, transform.position, Quaternion.identity)as GameObject;
				g.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
				Destroy(gameObject);		
			}	
		}
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if (coll.transform.tag.Equals ("Player")) {
			Teacher t = coll.transform.GetComponent<Teacher>();
			// Only a player holding none of the four potion flags is affected; otherwise the
			// potion stays and only its sound plays.
			if ( t.mpotion == false && t.ppotion == false && t.spotion == false && t.lpotion == false)
			{
					if (type == 0) {
						coll.transform.GetComponent<Teacher> ().mPotion ();		
							} else if (type == 1) {
							coll.transform.GetComponent<Teacher> ().pPotion ();		
							} else if (type == 2) {
							coll.transform.GetComponent<Teacher> ().sPotion ();		
							} else if (type == 3) {
							coll.transform.GetComponent<Teacher> ().lPotion ();		
							}		
				
					// A black potion survives the hit and still explodes on its timer.
					if(type != 4)
					{
						Destroy (gameObject);	
					}
			}
				GetComponent<AudioSource>().Play();
				}
	}	
}
