/*
 * Shows the kor sprite on the Image when the system language is Korean, otherwise eng.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleLang_Rising : MonoBehaviour {

	public Sprite kor;
	public Sprite eng;

	// Use this for initialization
	void Start () {
		if(Application.systemLanguage == SystemLanguage.Korean){
			GetComponent<Image>().sprite = kor;
		}else{
			GetComponent<Image>().sprite = eng;
		}
	}
}
