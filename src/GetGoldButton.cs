/*
 * A gold reward popup. Start rolls an amount, hides the UI_End panel and shows the amount. OnClick
 * adds that amount to the stored Gold, restores UI_End, plays the coin sound and destroys the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetGoldButton : MonoBehaviour {
	public bool ad;
	private GameObject UI_End;
	private int add;
	// Use this for initialization
	void Start () {
		UI_End = GameObject.FindGameObjectWithTag ("UI_End");
		if(ad)
		{
			add = Random.Range(80,115);
		}else{
			
			// Height / 150, rounded and capped at 25, sets the range. For example, Height 1500
			// gives hig 10 and an award of 4 to 14.
			int hig =(int)Mathf.Round(Camera.main.transform.GetComponent<FollowPlayer>().Height/150);
			
			if(hig >25)
			{
				hig =25;
			}
			
			add = Random.Range(1+ (hig/3),hig+5);
		}

		UI_End.SetActive (false);
		transform.FindChild ("Text").GetComponent<Text> ().text = add+"";
		transform.GetComponent<AudioSource> ().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClick()
	{
		UI_End.SetActive (true);

		int a = PlayerPrefs.GetInt ("Gold") + add;
		PlayerPrefs.SetInt ("Gold", a);
		GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<Text> ().text = a + "";
		GameObject.FindGameObjectWithTag ("SoundEffecter").GetComponent<SoundEffecter> ().Play_GetCoin ();

		Destroy(gameObject);
	}
}
