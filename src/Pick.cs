/*
 * Starts the box-opening view when clicked. It removes the UP and DOWN children of the UI_Popup
 * object when they exist, stops the SoundManager audio, and moves the main camera to (0, 0.5, -1).
 * It then spawns the box and moves it to (0, 3.5, 0.25), turned -90 degrees about y.
 */
using UnityEngine;

public class Pick : MonoBehaviour {

	public GameObject box;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){

		if(GameObject.FindGameObjectWithTag("UI_Popup").transform.FindChild("UP") != null){
			Destroy(GameObject.FindGameObjectWithTag("UI_Popup").transform.FindChild("UP").gameObject);
		}

		if(GameObject.FindGameObjectWithTag("UI_Popup").transform.FindChild("DOWN") != null){
			Destroy(GameObject.FindGameObjectWithTag("UI_Popup").transform.FindChild("DOWN").gameObject);
		}

		GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<AudioSource> ().Stop ();

		Camera.main.transform.position = new Vector3 (0, 0.5f, -1);

		GameObject instance = Instantiate(box, new Vector3(0, 0, 0), Quaternion.identity) as GameObject ;

		instance.transform.position = new Vector3 (0, 3.5f, 0.25f);
		instance.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
	}
}
