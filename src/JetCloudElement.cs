/*
 * Colours a trail puff with one of four emission tints, or leaves the material's own tint one time
 * in five. The puff then fades and shrinks every tenth of a second. Over its 5-second life, about
 * 50 steps lower alpha from 255 to near 55, and the scale shrinks by 1.5 percent per step until x
 * reaches 0.35.
 */
using UnityEngine;

public class JetCloudElement : MonoBehaviour {

	private float time = 0.1f;
	private float lifetime = 5.0f;

	private byte alpha = 255;

	// Use this for initialization
	void Start () {

		int Rand = Random.Range (0, 5);

		if (Rand == 0) {
			GetComponent<Renderer> ().material.SetColor("_Emission", new Color32 (255, 100, 100, 255));
		}else if(Rand == 1){
			GetComponent<Renderer> ().material.SetColor("_Emission", new Color32 (70, 120, 255, 255));
		}else if(Rand == 2){
			GetComponent<Renderer> ().material.SetColor("_Emission", new Color32 (50, 150, 40, 255));
		}else if(Rand == 3){
			GetComponent<Renderer> ().material.SetColor("_Emission", new Color32 (255, 255, 80, 255));
		}
	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;

		lifetime -= Time.deltaTime;

		if (time <= 0) {
			time = 0.1f;
			alpha -= 4;

			if (transform.localScale.x > 0.35f) {
				transform.localScale *= 0.985f;
			}

			GetComponent<Renderer> ().material.SetColor("_Color", new Color32(255, 255, 255, alpha));
		}

		if (lifetime <= 0) {
			Destroy(this.gameObject);
		}
	}
}
