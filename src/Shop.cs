/*
 * PickShop runs a paid random character draw. It first resets the look left by themed characters:
 * music pitch, sky and cloud tint, cloud scale, and snow and rain effects on the camera. It then
 * charges 100 gold, picks a name from the colon-separated Char list, records it as owned and
 * current, and replaces the Player with the prefab of that name. Finally it shows the name in the
 * UI_Height text, spawns Eff, moves the camera and opens a PickEnd popup, adding a TryAgain popup
 * when the character was already owned.
 */
using UnityEngine;

public class Shop : MonoBehaviour {

    public GameObject Eff;
    public GameObject GH;

    void Start()
    {
        // FindGameObjectWithTag returns only active objects, so GH may be null here while
        // UI_Height is inactive; PickShop checks for that before activating it.
        GH = GameObject.FindGameObjectWithTag("UI_Height");
    }
	
	public void PickShop()
    {
        //원래대로
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1.0f;
        // These resets undo what Snowman (pitch 1.1, grey 180 tint) and Spacey (pitch 0.9, sky 50,
        // cloud scale 0.01) change, restoring pitch 1, a white sky and white, unit-scale clouds.
        Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color = new
            Color32(255, 255, 255, 255);

        for (int i = 0; i < Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount; i++)
        {
            Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).GetComponent<UnityEngine.UI.Image>()
                .color = new Color32(255, 255, 255, 255);
            Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).localScale = new Vector3(1f,1f,1f);
        }

        // Destroy takes effect at the end of the frame, so the children keep their indices and the
        // loop still visits every one; clones are matched by Unity's "(Clone)" name suffix.
        for (int i = 0; i < Camera.main.transform.childCount; i++)
        {
            if (Camera.main.transform.GetChild(i).gameObject.name.Equals("Snow(Clone)"))
            {
                Destroy(Camera.main.transform.GetChild(i).gameObject);
            }
            if (Camera.main.transform.GetChild(i).gameObject.name.Equals("Rain(Clone)"))
            {
                Destroy(Camera.main.transform.GetChild(i).gameObject);
            }
        }

        // Each entry must name a prefab under Resources, since the drawn name is later passed to
        // Resources.Load.
        string[] Chars = PlayerPrefs.GetString("Char").Split(':');

        // The cost is taken and saved before the draw, e.g. 250 gold becomes 150, and the UI_Gold
        // text shows the new value.
        int Gold = PlayerPrefs.GetInt("Gold") - 100;
        PlayerPrefs.SetInt("Gold", Gold );
        GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<UnityEngine.UI.Text>().text = Gold + "";

        // The int overload of Random.Range excludes the upper bound, so the index runs from 0 to
        // Length - 1 and each entry is equally likely.
        string Drawn = Chars[Random.Range(0, Chars.Length)];

        // Ownership is a substring test on the colon-joined MyCharacter list; a repeat draw shows
        // TryAgain and leaves the list unchanged, while a new name is appended after a colon.
        if (PlayerPrefs.GetString("MyCharacter").Contains(Drawn))
        {

            GameObject TryAgain = Instantiate(Resources.Load("TryAgain"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            TryAgain.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
            TryAgain.transform.localScale = new Vector3(1, 1, 1);
            TryAgain.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        }
        else
        {
            PlayerPrefs.SetString("MyCharacter", PlayerPrefs.GetString("MyCharacter") + ":" + Drawn);
        }

        //Add
        PlayerPrefs.SetString("Player", Drawn);

        // Even a repeat draw becomes the current character: the old Player is destroyed and the
        // drawn prefab is spawned at the origin.
        Destroy(GameObject.FindGameObjectWithTag("Player"));

        GameObject NewPlayer = Instantiate(Resources.Load(Drawn), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        NewPlayer.transform.position = new Vector3(0, 0, 0);
        
        // PaperMan faces 90 degrees around Y; every other character faces 180.
        if (NewPlayer.GetComponent<PlayerManager>().Name.Equals("PaperMan"))
        {
            NewPlayer.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else
        {
            NewPlayer.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        // If GH was not found at Start, it is looked up again here, and only on that path is its
        // first child destroyed before activation.
        if (GH == null)
        {
            GH = GameObject.FindGameObjectWithTag("UI_Height");
            Destroy(GH.transform.GetChild(0).gameObject);
        }
        GH.SetActive(true);
        GH.GetComponent<UnityEngine.UI.Text>().text = NewPlayer.transform.GetComponent<PlayerManager>().Name;

        Instantiate(Eff, new Vector3(0, 0, 0), Quaternion.identity);

        // The camera is placed at (0, 0.5, -1), near the new character at the origin.
        Camera.main.transform.position = new Vector3(0, 0.5f, -1);

        GameObject PickEndPopup = Instantiate(Resources.Load("PickEnd"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        PickEndPopup.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
        PickEndPopup.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
    }

	// Update is called once per frame
	void Update () {
	}
}
