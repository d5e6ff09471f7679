using UnityEngine;

/// <summary>
/// Returns to the Main scene.
/// </summary>
public class backbutton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void onClick()
	{

		Application.LoadLevel("Main");
	}
}
