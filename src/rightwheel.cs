/*
 * Spins a wheel about local x by five times the x velocity of the Rigidbody on its parent, or on
 * its grandparent when Parent is set; Right flips the sign. The turn is per frame: 2 units/s gives
 * 10 degrees each frame.
 */
using UnityEngine;

public class rightwheel : MonoBehaviour {

	public bool Right;
	public bool Parent;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Parent)
		{
			
			if(Right)
			{
				transform.Rotate(new Vector3(transform.parent.parent.GetComponent<Rigidbody>().velocity.x * 5, 0 ,0));
				
			}else{
				transform.Rotate(new Vector3(-transform.parent.parent.GetComponent<Rigidbody>().velocity.x * 5, 0 ,0));
			}			

		}else{
			if(Right)
			{
				transform.Rotate(new Vector3(transform.parent.GetComponent<Rigidbody>().velocity.x * 5, 0 ,0));
				
			}else{
				transform.Rotate(new Vector3(-transform.parent.GetComponent<Rigidbody>().velocity.x * 5, 0 ,0));
			}

				}
	}
}
