/*
 * Spins slowly until a Player touches it. On the first touch it plays its sound, adds to
 * GameManager's coin count and disables its collider. After that it spins fast, rises toward 0.5
 * above its start height, and is destroyed after 0.5 s.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	bool enter;

	float y;

	GameManager GM;

	float limit = 0.5f;

	// Use this for initialization
	void Start () {
		// The start height is captured once, so the rise target stays fixed.
		y = transform.position.y;
		GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
		if (enter) {
			transform.Rotate(new Vector3(0,100,0));
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,y+0.5f,transform.position.z),1*Time.deltaTime);
			
			if (limit > 0) {
				limit -= Time.deltaTime;
			} else {
				Destroy(gameObject);
			}
		} else {
			transform.Rotate(new Vector3(0,1,0));
		}

	}

	void OnTriggerStay(Collider coll) {
		// The enter check and the disabled collider stop a second CoinAdd from the same coin.
		if (coll.tag.Equals("Player") && !enter) {
			enter = true;
			GetComponent<AudioSource>().Play();
			GM.CoinAdd();
			GetComponent<SphereCollider>().enabled = false;
		}
	}

}
