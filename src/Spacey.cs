/*
 * Sets up a space theme and, in the Main scene, spawns pan objects near itself over time. Start
 * darkens the sky, speeds up the cloud manager, lowers the music pitch to 0.9, shrinks the clouds
 * and sets GameManager.Jet to the UFO prefab. Shop.PickShop later restores the pitch, colours and
 * cloud scale.
 */
using UnityEngine;

public class Spacey : MonoBehaviour {

    public GameObject pan;
    bool Game;
    float time = 1;

	// Use this for initialization
	void Start () {
	    Game = Application.loadedLevelName.Equals("Main");

        Camera.main.transform.FindChild("Background").FindChild("Sky").GetComponent<UnityEngine.UI.Image>().color =
                    new Color32(50, 50, 50, 255);

        Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetComponent<UIPackToonyCloudManager>().m_MinSpeed = 3;
        Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetComponent<UIPackToonyCloudManager>().m_MaxSpeed = 10;
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 0.9f;

        for (int i = 0; i < Camera.main.transform.FindChild("Background").FindChild("PanelCloud").childCount; i++)
        {
            Camera.main.transform.FindChild("Background").FindChild("PanelCloud").GetChild(i).localScale = new Vector3(0.01f, 0.02f, 0.01f);
        }

        // Without a Manager-tagged object, the Jet swap is skipped.
        if (GameObject.FindGameObjectWithTag("Manager") != null)
        {
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().Jet = Resources.Load("UFO") as GameObject;
        }

        
	}
	
	// Update is called once per frame
	void Update () {

        if (Game)
        {
            time = time - Time.deltaTime;

            if (time <= 0)
            {
                // The first pan appears 1 second after start; later gaps are drawn from 1.2 to 5
                // seconds, using the float overload because one bound is a float.
                time = Random.Range(1.2f, 5);

                // Pans spawn up to 1.5 units left or right and from 1 below to 0.2 above this
                // object, at z 0, rotated -90 on X and parented to Map.
                float x = transform.position.x + Random.Range(-1.5f, 1.5f);
                float y = transform.position.y + Random.Range(-1f, 0.2f);

                GameObject newPan = Instantiate(pan, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
                newPan.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                newPan.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
            }
        }
	}
}
