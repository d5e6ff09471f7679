using UnityEngine;

/// <summary>
/// Outside character select, tints the sky green and lowers music pitch to 0.4.
/// </summary>
public class Zombie : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName.Equals ("Character") == false)
		{
		Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color =  new Color32(100,255,100,255);
		// UIScript.Start sets pitch back to 1 on the title screen.
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 0.4f;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
