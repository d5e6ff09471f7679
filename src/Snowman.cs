/*
 * Outside the scene named Character, attaches the Snow effect to the main camera, raises the music
 * pitch to 1.1, and tints the sky and every cloud grey; Shop.PickShop restores the pitch and
 * colours.
 */
using UnityEngine;

public class Snowman : MonoBehaviour {

    public GameObject Snow;

	// Use this for initialization
	void Start () {
        if (!Application.loadedLevelName.Equals("Character"))
        {
            GameObject snow = Instantiate(Snow, transform.position, Quaternion.identity) as GameObject;
            // The snow follows the camera as its child, at local (0, 7, 5), scaled 0.4, with a
            // world rotation of 90 degrees on X.
            snow.transform.parent = Camera.main.transform;

            snow.transform.localPosition = new Vector3(0, 7, 5);
            snow.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            snow.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

            GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1.1f;
            // Colour 180 out of 255 on each channel darkens the white images to about 70 percent.
            Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color =
                    new Color32(180, 180, 180, 255);

            for (int i = 0; i < Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount; i++)
            {
                Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).GetComponent<UnityEngine.UI.Image>()
                    .color = new Color32(180, 180, 180, 255);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
