/*
 * Restyles the scene for this character everywhere except the Character scene. It darkens the sky
 * to grey, sets cloud speeds to between 3 and 10, and shrinks each cloud. It also lowers the
 * SoundManager's audio pitch to 0.9 and replaces the GameManager's Jet prefab with the UFO
 * resource. It needs Camera.main to have Background/Sky and Background/PanelCloud children.
 */
using UnityEngine;

public class Naut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!Application.loadedLevelName.Equals ("Character")) {

			Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color = 
				new Color32(50,50,50,255);

			Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetComponent<UIPackToonyCloudManager> ().m_MinSpeed = 3;
			Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetComponent<UIPackToonyCloudManager> ().m_MaxSpeed = 10;

			GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 0.9f;

			for(int i = 0; i < Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount; i++){
				Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).localScale = new Vector3(0.01f, 0.02f, 0.01f);
			}

			if (GameObject.FindGameObjectWithTag ("Manager") != null) {
				// Only the Jet field changes; any jets already spawned keep their prefab.
				GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager>().Jet  = Resources.Load("UFO") as GameObject;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
