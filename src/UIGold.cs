using UnityEngine;
using UnityEngine.UI;
public class UIGold : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Read only once at start; a missing Gold key shows 0.
		GetComponent<Text>().text = PlayerPrefs.GetInt("Gold")+"";
	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
