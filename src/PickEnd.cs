/*
 * Ends a run on click: OnClick hides the object cached in Start, shows the end panel, moves the
 * main camera, then destroys the player, the retry object and this button.
 */
using UnityEngine;

public class PickEnd : MonoBehaviour {

	public GameObject GH;

	// Use this for initialization
	void Start () 
	{
		GH = GameObject.FindGameObjectWithTag("UI_Height");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnClick ()
	{
		GH.SetActive(false);
		GameObject.FindGameObjectWithTag("UI").GetComponent<UIScript>().UI_End.SetActive(true);
		Camera.main.transform.position = new Vector3(-50,0.5f,0);
		Destroy(GameObject.FindGameObjectWithTag("Player"));
		Destroy(GameObject.FindGameObjectWithTag("UI_TryAgain"));
		Destroy(gameObject);
	}
}
