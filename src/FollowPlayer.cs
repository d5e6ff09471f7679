/*
 * Camera follow: each physics step it snaps x to the Player-tagged object and keeps z at -5. It
 * eases y toward the target plus an offset chosen by GameManager.Axis (0.8 for 0, 1.5 for 1, -1.4
 * otherwise), and searches for the target by tag until one exists.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	private Transform Target;
	private float smoothing;
	private GameManager GM;

	public float Height;
	// Use this for initialization
	void Start () 
	{
		GM = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();
	}

	void FixedUpdate()
	{

		if(Target != null)
		{
			if(GM.Axis == 0)
			{
				transform.position = new Vector3 (Target.position.x, Mathf.Lerp(transform.position.y, Target.position.y+0.8f, 2*Time.fixedDeltaTime), -5);
			}else if(GM.Axis == 1)
			{
				transform.position = new Vector3 (Target.position.x, Mathf.Lerp(transform.position.y, Target.position.y+1.5f, 2*Time.fixedDeltaTime), -5);
			}else{
				transform.position = new Vector3 (Target.position.x, Mathf.Lerp(transform.position.y, Target.position.y-1.4f, 2*Time.fixedDeltaTime), -5);
			}
		}else if(GameObject.FindGameObjectWithTag ("Player") != null){
			Target = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	}

}
