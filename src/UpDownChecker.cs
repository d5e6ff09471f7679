/*
 * Reacts once to the first nonzero GM.Axis: for 1 it shows this element's image and animation,
 * otherwise it shows the sibling DOWN and destroys itself; either way UP2 and DOWN2 are removed.
 * The check flag stops repeats, and after deltime's 2 s the element not chosen is destroyed.
 */
using UnityEngine;

public class UpDownChecker : MonoBehaviour {


	GameManager GM;
	bool check;
	GameObject Down;
	GameObject UP2;
	GameObject Down2;
	float deltime =2;

	// Use this for initialization
	void Start () 
	{
		GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		Down = transform.parent.FindChild("DOWN").gameObject;
		UP2 = GameObject.FindGameObjectWithTag("UI_HeightLine").transform.FindChild("UP2").gameObject;
		Down2 = GameObject.FindGameObjectWithTag("UI_HeightLine").transform.FindChild("DOWN2").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GM.Axis != 0 && !check) {
			if (GM.Axis == 1) {
				GetComponent<UnityEngine.UI.Image> ().enabled = true;
				GetComponent<GUIAnim> ().enabled = true;
				check = true;
			} else {
				Down.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				Down.GetComponent<GUIAnim> ().enabled = true;
				check = true;
				Destroy (gameObject);
			}
						
			Destroy (UP2);
			Destroy (Down2);
				}

		if (check) {
			deltime -= Time.deltaTime;
			if (deltime <= 0) {
				if (GM.Axis == 1) {
					Destroy (Down);
				} else {
					Destroy (gameObject);
				}
			}				
				}
	}
}
