using UnityEngine;
using UnityEngine.UI;

public class Lang : MonoBehaviour {

	public string Text = string.Empty;
	public string Text_Kor = string.Empty;

	// Use this for initialization
	void Start () {
		
		// The Korean system language shows Text_Kor and all others show Text. This is read once,
		// at Start.
		if (Application.systemLanguage == SystemLanguage.Korean) {
			GetComponent<Text> ().text = Text_Kor;
		} else {
			GetComponent<Text> ().text = Text;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
