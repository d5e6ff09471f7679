/*
 * Shows a rank in this Text two seconds after Load is called, taking the rising or falling rank
 * from the GooglePlay component according to the saved LastAxis; the flag and timer reset, so each
 * Load refreshes once.
 */
using UnityEngine;

public class WeekRankGet : MonoBehaviour {
	
	bool rankget;
	float time=2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (rankget) {
			time-=Time.deltaTime;
			if(time <= 0)
			{
				rankget = false;
				time =2;
				if(PlayerPrefs.GetInt("LastAxis") == 1)
				{
					Rank(GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().GetRisingRank() + "");
				}else{
					Rank(GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().GetFallingRank() + "");
				}
				
			}
				}
	}

	public void Rank(string rank)
	{

			GetComponent<UnityEngine.UI.Text> ().text = rank;
		
	}

	public void Load()
	{
		rankget = true;
	}
}
