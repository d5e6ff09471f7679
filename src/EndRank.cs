using UnityEngine;

public class EndRank : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick() {
		// LastAxis 1 shows the rising leaderboard; any other value, including unset 0, shows the
		// falling one.
		if (PlayerPrefs.GetInt("LastAxis") == 1)
			GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().LoadRisingRanking();
		else
			GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().LoadFallingRanking();
	}
}
