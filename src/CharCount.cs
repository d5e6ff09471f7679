/*
 * Shows owned characters against the total, as counts of colon-separated parts in two PlayerPrefs
 * strings.
 */
using UnityEngine;

public class CharCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 string[] s = PlayerPrefs.GetString("Char").Split(':');
		int count = s.Length;
		// The total is one more than the number of parts in "Char".
		count++;
		string[] s2 = PlayerPrefs.GetString("MyCharacter").Split(':');
		transform.GetComponent<UnityEngine.UI.Text>().text = s2.Length+" / "+count+"  Total";
	}

	void Update () {
	
	}
}
