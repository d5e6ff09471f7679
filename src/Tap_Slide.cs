/*
 * Moves a block horizontally at Speed units per second and wraps it across a fixed band: going
 * below x = -20 puts it at 20, going above 20 puts it at -20, and z is kept at 0.
 */
using UnityEngine;

public class Tap_Slide : MonoBehaviour {


    public bool Right = false;
    public float Speed;

    // Use this for initialization
    void Start () {
        GetComponent<Renderer>().material.SetColor("_Emission", new Color32(100, 50, 255, 255));
	}
	
	// Update is called once per frame
	void Update () {
	    // Right = true moves toward negative x; e.g. with Speed 1 from x = -19.5, it passes -20
	    // after about half a second and jumps to 20.
	    if(Right)
        {
            transform.position = new Vector3(transform.position.x - Speed * Time.deltaTime, transform.position.y, 0);
            if (transform.position.x < -20)
            {
                transform.position = new Vector3(20, transform.position.y, 0);
            }
        }
        else
        {
            transform.position = new Vector3(transform.position.x + Speed * Time.deltaTime, transform.position.y, 0);
            if (transform.position.x > 20)
            {
                transform.position = new Vector3(-20, transform.position.y, 0);
            }
        }
	}
}
