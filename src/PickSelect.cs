using UnityEngine;
using UnityEngine.UI;

public class PickSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider coll)
	{
		if(coll.tag.Equals("Player"))
		{
			// Stores the prefab name without the "(Clone)" suffix so it matches the prefab name.
			PlayerPrefs.SetString("Player",coll.name.Replace("(Clone)",string.Empty));
			// Assumes every Player-tagged collider has a PlayerManager and a Pick_Name text
			// exists.
			GameObject.FindGameObjectWithTag("Pick_Name").GetComponent<Text>().text = coll.GetComponent<PlayerManager>().Name;
		}
	}
}
