using UnityEngine;

public class SpaceyPan : MonoBehaviour {

    float time = 2.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each pan removes itself 2.1 seconds after it appears.
        time = time - Time.deltaTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }
	}
}
