using UnityEngine;

/// <summary>
/// Pickup that calls Chef.Turbo on the player and disappears.
/// </summary>
public class burger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision coll)
	{
		GetComponent<AudioSource>().Play();
		if (coll.transform.tag.Equals("Player"))
		{
			// Assumes the player has a Chef component; other characters have no check here.
			coll.transform.GetComponent<Chef>().Turbo();
			Destroy(gameObject);
		}
	}
}
