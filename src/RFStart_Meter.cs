/*
 * Offers a paid head start for the rising or falling run, picked by rising. The button destroys
 * itself unless that direction's best is at least 1000 and the player has the gold. Otherwise it
 * shows the start height and coin cost. OnClick spends the coins and stores the signed start in
 * UP_Start or DOWN_Start, which PlayerManager consumes when a run begins. If a start is already
 * stored, the button is shown disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RFStart_Meter : MonoBehaviour {

	public bool rising = false;
	private float Height;
	private int Cost;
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
				float best = PlayerPrefs.GetInt("Best_UP");
				if(best > 8000){
					best = 8000;
				}
				// The head start is 500 m for each whole thousand of the best, which is capped at
				// 8000. A best of 3700 gives 1500 m, costing floor(1500/60) = 25 coins.
				int thousands = Mathf.FloorToInt(best/1000);
				float start = thousands*500;
				Height = start;
				Cost = Mathf.FloorToInt(start/60);
				Meter.GetComponent<Text>().text = (start+"m");
				Coin.GetComponent<Text>().text = ("x"+Cost);
				if(Cost > PlayerPrefs.GetInt("Gold")){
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
				float best = PlayerPrefs.GetInt("Best_DOWN");
				if(best < -8000){
					best = -8000;
				}
				// Best_DOWN is negative. For example, -3700 gives 3 thousands, a 1500 m start, a
				// Height of -1500 and a cost of 25.
				int thousands = Mathf.FloorToInt(-best/1000);
				float start = thousands*500;
				Height = -start;
				Cost = Mathf.FloorToInt(start/60);
				Meter.GetComponent<Text>().text = (start+"m");
				Coin.GetComponent<Text>().text = ("x"+Cost);
				if(Cost > PlayerPrefs.GetInt("Gold")){
					Destroy(gameObject);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		// Gold is not rechecked here. Start already removed the button when Cost exceeded the
		// player's gold.
		int gold = PlayerPrefs.GetInt("Gold") - Cost;
		PlayerPrefs.SetInt("Gold", gold);
		GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<Text>().text = (gold + "");
		if(rising){
			// Height is positive for rising and negative for falling, matching the sign checks in
			// PlayerManager.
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
