using UnityEngine;

/// <summary>
/// Floats in a bubble for `time` seconds, then drops under gravity with the bubble hidden.
/// </summary>
public class CSprite : MonoBehaviour {

	public float time;
	public GameObject bubble;
	private Rigidbody rb;

	// Use this for initialization
	void Start () {
		bubble.GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		// Once time reaches zero the else branch runs every frame, so gravity and hiding are
		// reapplied repeatedly.
		if (time > 0) {
			time -=Time.deltaTime;
		} else {
			rb.useGravity = true;
			bubble.SetActive(false);
		}
	}
}
