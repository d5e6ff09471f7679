/*
 * After a random wait of 1 to 3 s, spawns eff and Potion at its own position and destroys itself,
 * so each one yields exactly one of each; volume comes from SoundManager.
 */
using UnityEngine;

public class research : MonoBehaviour {

	// Use this for initialization
	float time;
	public GameObject eff;
	public GameObject Potion;
	void Start () {
		time = Random.Range (1f, 3f);
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		if (time <= 0) {
			Instantiate(eff, transform.position, Quaternion.identity);
			Instantiate(Potion, transform.position, Quaternion.identity);
			Destroy (gameObject);	
			
				}
	}
}
