using UnityEngine;

public class PickButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Hidden when the saved gold is below 100; a missing key reads as 0, so it hides.
		if(PlayerPrefs.GetInt("Gold") < 100)
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
