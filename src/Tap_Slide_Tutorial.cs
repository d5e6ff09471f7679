/*
 * Tints the emission, then moves the object along x at one unit per second, reversing past 14 and
 * below 10; z is forced to 0.
 */
using UnityEngine;

public class Tap_Slide_Tutorial : MonoBehaviour {

	public bool Right = false;

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.SetColor("_Emission", new Color32(100, 50, 255, 255));
	}
	
	// Update is called once per frame
	void Update () {
		if(Right){
			transform.position = new Vector3(transform.position.x + 1f * Time.deltaTime, transform.position.y, 0f);
			// Checked after moving, so it turns slightly past the bound.
			if(transform.position.x > 14f){
				Right = false;
			}
		}else{
			transform.position = new Vector3(transform.position.x - 1f * Time.deltaTime, transform.position.y, 0f);
			if(transform.position.x < 10f){
				Right = true;
			}
		}
	}
}
