using UnityEngine;

public class SoccerBall : MonoBehaviour {

    float time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // It rolls faster as the parent moves faster sideways, in either direction.
        transform.Rotate(new Vector3(Mathf.Abs(transform.parent.GetComponent<Rigidbody>().velocity.x) * 5, 0, 0));
	}
}
