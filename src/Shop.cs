using UnityEngine;

public class Shop : MonoBehaviour {

    public GameObject Eff;
    public GameObject GH;

    void Start()
    {
        GH = GameObject.FindGameObjectWithTag("UI_Height");
    }
	
	/// <summary>
	/// One draw resets the sky, clouds, music pitch and weather to their defaults and charges 100
	/// gold. It then picks a random character from the "Char" list, records it if new and swaps in
	/// the player.
	/// </summary>
	public void PickShop()
    {
        //원래대로
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1.0f;
        Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color = new
            Color32(255, 255, 255, 255);

        for (int i = 0; i < Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount; i++)
        {
            Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).GetComponent<UnityEngine.UI.Image>()
                .color = new Color32(255, 255, 255, 255);
            Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).localScale = new Vector3(1f,1f,1f);
        }

        // Theme scripts parent weather to the camera, so those clones are found among the camera's
        // children by their clone names.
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

        string[] Temp = PlayerPrefs.GetString("Char").Split(':');

        // Each draw costs 100 gold, and the stored total and the label are updated together.
        int Temp2 = PlayerPrefs.GetInt("Gold") - 100;
        PlayerPrefs.SetInt("Gold", Temp2 );
        GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<UnityEngine.UI.Text>().text = Temp2 + "";

        // Any entry in the colon-separated list can be drawn, including ones already owned.
        string Check = Temp[Random.Range(0, Temp.Length)];

        // A repeat draw shows the TryAgain popup but still switches to that character.
        if (PlayerPrefs.GetString("MyCharacter").Contains(Check))
        {

            GameObject New1 = Instantiate(Resources.Load("TryAgain"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            New1.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
            New1.transform.localScale = new Vector3(1, 1, 1);
            New1.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        }
        else
        {
            // Owned characters are kept as one colon-joined string.
            PlayerPrefs.SetString("MyCharacter", PlayerPrefs.GetString("MyCharacter") + ":" + Check);
        }

        //Add
        PlayerPrefs.SetString("Player", Check);

        Destroy(GameObject.FindGameObjectWithTag("Player"));

        GameObject Temp_P = Instantiate(Resources.Load(Check), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Temp_P.transform.position = new Vector3(0, 0, 0);
        
        // PaperMan is turned to 90 degrees and every other character to 180.
        if (Temp_P.GetComponent<PlayerManager>().Name.Equals("PaperMan"))
        {
            Temp_P.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else
        {
            Temp_P.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        // The height label is looked up again only when Start did not find it, and then its first
        // child is removed.
        if (GH == null)
        {
            GH = GameObject.FindGameObjectWithTag("UI_Height");
            Destroy(GH.transform.GetChild(0).gameObject);
        }
        GH.SetActive(true);
        GH.GetComponent<UnityEngine.UI.Text>().text = Temp_P.transform.GetComponent<PlayerManager>().Name;

        GameObject Temp3 = Instantiate(Eff, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        Camera.main.transform.position = new Vector3(0, 0.5f, -1);

        GameObject Temp4 = Instantiate(Resources.Load("PickEnd"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Temp4.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
        Temp4.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
    }

	// Update is called once per frame
	void Update () {
	}
}
