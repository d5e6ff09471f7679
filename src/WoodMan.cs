/*
 * Outside the Character scene, spawns Rain as a child of the main camera, 2.5 up and 5 ahead,
 * scaled to 0.4 and tipped 90 degrees about x, then tints the Sky image and every image under
 * PanelCloud grey (150, 150, 150).
 */
using UnityEngine;

public class WoodMan : MonoBehaviour {

	public GameObject Rain;
	// Use this for initialization
	void Start () {
	
		if (Application.loadedLevelName.Equals ("Character") == false)
		{
			GameObject rain = Instantiate(Rain,transform.position,Quaternion.identity)as GameObject;
			rain.transform.parent = Camera.main.transform;
			rain.transform.localPosition = new Vector3(0, 2.5f, 5);
			rain.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
			rain.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));

			Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color =  new Color32(150,150,150,255);
			for(int i=0;i<Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount;i++)
			{
				Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).GetComponent<UnityEngine.UI.Image>().color =  new Color32(150,150,150,255);
			}


		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
