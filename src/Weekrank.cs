using UnityEngine;

public class Weekrank : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Korean devices get the Korean label; every other language gets English.
		if (Application.systemLanguage == SystemLanguage.Korean) {
			GetComponent<UnityEngine.UI.Text> ().text = "주간 순위";	
				}else{
			GetComponent<UnityEngine.UI.Text> ().text = "Week Rank";	
				}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
