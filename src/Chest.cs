/*
 * Opens a chest when a Player collides with it. It plays its animation and sound, releases one
 * random drop, and then destroys itself. Update only runs the timers once open is set. The drop
 * delay and the chest's lifetime count down together.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

	bool open;

	public GameObject Coin;
	public GameObject Grenade;

	/// <summary>
	/// The first drop comes 0.4 s after opening. It is then pushed to 10 s, past the 2 s lifetime,
	/// so each chest drops once.
	/// </summary>
	float time = 0.4f;
	float lifetime = 2.0f;
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
		if (open) {
			time -=Time.deltaTime;
			lifetime -= Time.deltaTime;
			if (time <= 0) {
				time = 10;
				// Range(0,12) yields 0 to 11. Values 0 to 3 give one coin, 4 to 8 a grenade, 9 to
				// 10 two coins, and 11 three coins.
				int random = Random.Range(0,12);
				if (random <= 3) {
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),Quaternion.identity);
				} else if (random <= 8) {
					GameObject g = Instantiate(Grenade,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),Quaternion.identity) as GameObject;
					// The grenade gets a random fuse of 0.5 to 1.5 s and a random sideways toss
					// with a fixed upward speed of 2.3.
					g.GetComponent<grenade_main>().time = Random.Range(0.5f,1.5f);
					g.GetComponent<Rigidbody>().AddForce(Random.Range(-1.5f,1.5f),2.3f,0,ForceMode.VelocityChange);
				} else if (random <= 10) {
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+0.4f,transform.position.z),Quaternion.identity);
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+0.7f,transform.position.z),Quaternion.identity);
				} else {
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+0.3f,transform.position.z),Quaternion.identity);
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+0.7f,transform.position.z),Quaternion.identity);
					Instantiate(Coin,new Vector3(transform.position.x,transform.position.y+1f,transform.position.z),Quaternion.identity);
				}
			}
			if (lifetime <= 0) {
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Opening happens only on the first Player contact, so the sound and animation start once.
	/// </summary>
	void OnCollisionEnter (Collision coll) {
		if (coll.transform.tag.Equals("Player")) {
			if (!open) {
				GetComponent<Animation>().Play();
				open = true;
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
