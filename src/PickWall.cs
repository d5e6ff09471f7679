using UnityEngine;

public class PickWall : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Stay rather than Enter, so a player already overlapping is still removed.
	/// </summary>
	void OnTriggerStay (Collider coll)
	{
		if(coll.tag.Equals("Player"))
		{
			Destroy(coll.gameObject);
		}
	}
}
