using UnityEngine;
using UnityEngine.UI;

public class RFStart_Meter : MonoBehaviour {

	public bool rising = false;
	private float Height;
	private int Coast;
	private Transform Coin;
	private Transform Meter;
	private Transform Gold;

	// Use this for initialization
	void Start () {
		if (rising) {
			if(PlayerPrefs.GetInt("Best_UP") < 1000){
				Destroy(gameObject);
			} else {
				Coin = transform.FindChild("x100");
				Meter = transform.FindChild("Meter");
				Gold = transform.FindChild("Gold");
				if(PlayerPrefs.GetFloat("UP_Start") > 0){
					Destroy(Gold.gameObject);
					Destroy(Coin.gameObject);
					GetComponent<Image>().enabled = false;
					GetComponent<Button>().enabled = false;
				}
				float Height = PlayerPrefs.GetInt("Best_UP");
				if(Height > 8000){
					Height = 8000;
				}
				// The head start is half the best, rounded down to whole thousands and capped at
				// 8000. A best of 3700 gives 1500 m, costing floor(1500/60) = 25 coins.
				float Height2 = (float)Height/1000;
				int he = Mathf.FloorToInt(Height2);
				float he2 = he*500;
				this.Height = he2;
				Coast = (int)Mathf.FloorToInt(he2/60);
				Meter.GetComponent<Text>().text = (he2+"m");
				Coin.GetComponent<Text>().text = ("x"+Coast);
				// The offer removes itself when the player cannot afford it, or when the best is
				// under 1000 m.
				if(Coast > PlayerPrefs.GetInt("Gold")){
					Destroy(gameObject);
				}
			}
		} else {
			if(Mathf.Abs(PlayerPrefs.GetInt("Best_DOWN")) < 1000){
				Destroy(gameObject);
			} else {
				Coin = transform.FindChild("x100");
				Meter = transform.FindChild("Meter");
				Gold = transform.FindChild("Gold");
				if(PlayerPrefs.GetFloat("DOWN_Start") < 0){
					Destroy(Gold.gameObject);
					Destroy(Coin.gameObject);
					GetComponent<Image>().enabled = false;
					GetComponent<Button>().enabled = false;
				}
				float Height = PlayerPrefs.GetInt("Best_DOWN");
				if(Height < -8000){
					Height = -8000;
				}
				// Falling bests are negative, so the value is negated for the price and display,
				// and stored back as a negative start height.
				float Height2 = (float)(-Height)/1000;
				int he = Mathf.FloorToInt(Height2);
				float he2 = he*500;
				this.Height = -he2;
				Coast = (int)Mathf.FloorToInt(he2/60);
				Meter.GetComponent<Text>().text = (he2+"m");
				Coin.GetComponent<Text>().text = ("x"+Coast);
				if(Coast > PlayerPrefs.GetInt("Gold")){
					Destroy(gameObject);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		// Only this button charges coins. The stored start height is later consumed once by
		// PlayerManager.
		int gold = PlayerPrefs.GetInt("Gold") - Coast;
		PlayerPrefs.SetInt("Gold", gold);
		GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<Text>().text = (gold + "");
		if(rising){
			PlayerPrefs.SetFloat("UP_Start", Height);
		} else {
			PlayerPrefs.SetFloat("DOWN_Start", Height);
		}
		Destroy(Gold.gameObject);
		Destroy(Coin.gameObject);
		GetComponent<Image>().enabled = false;
		GetComponent<Button>().enabled = false;
	}
}
