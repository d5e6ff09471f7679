/*
 * Every frame, the pick button is enabled and shown white when the Gold stored in PlayerPrefs is
 * at least 100, and disabled and grayed otherwise. OnRank asks the WeekRankGet component on
 * weekrank to load.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndScript : MonoBehaviour {
	public GameObject pick;
	public GameObject height;
	public GameObject weekrank;
	// Use this for initialization
	void Start () {
	
	}

	void Awake () {
	}

	void Update()
	{
		// Each branch also tests the button's current enabled state, so the button and its
		// children are recolored only on the frame the threshold is crossed, e.g. when Gold goes
		// from 99 to 100.
		if(PlayerPrefs.GetInt("Gold") >= 100 && !pick.GetComponent<Button>().enabled)
		{
			pick.GetComponent<Button>().enabled = true;
			pick.GetComponent<Image>().color = Color.white;
			for(int i=0;i<pick.transform.childCount;i++)
			{
				if(pick.transform.GetChild(i).GetComponent<Image>() != null)
				{
					pick.transform.GetChild(i).GetComponent<Image>().color = Color.white;
				}
				if(pick.transform.GetChild(i).GetComponent<Text>() != null)
				{
					pick.transform.GetChild(i).GetComponent<Text>().color = Color.white;
				}
			}
		}else if(PlayerPrefs.GetInt("Gold") < 100 && pick.GetComponent<Button>().enabled)
		{
			pick.GetComponent<Button>().enabled = false;
			pick.GetComponent<Image>().color = Color.gray;
			for(int i=0;i<pick.transform.childCount;i++)
			{
				if(pick.transform.GetChild(i).GetComponent<Image>() != null)
				{
					pick.transform.GetChild(i).GetComponent<Image>().color = Color.gray;
				}
				if(pick.transform.GetChild(i).GetComponent<Text>() != null)
				{
					pick.transform.GetChild(i).GetComponent<Text>().color = Color.gray;
				}
			}
		}
	}

	public void OnRank()
	{
		weekrank.GetComponent<WeekRankGet>().Load ();
	}
}
