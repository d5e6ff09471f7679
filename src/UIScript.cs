/*
 * Sets up the menu scene and hands control to play when start is pressed. Start restarts the
 * music, hides the joystick and height panels, spawns the chosen player prefab and, on the first
 * run, a tutorial popup. StartButton reveals those panels and starts the Home panel's animation.
 * Update runs two countdowns: StartDelay gates StartButton, and HomeDelay, with -1 meaning idle,
 * removes Home and shows the UP2 and DOWN2 markers that UpDownChecker later destroys.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class UIScript : MonoBehaviour {

	GameObject Joysticks;
	GameObject Height;
	public GameObject Exit;
	public GameObject Back;
	

	/// <summary>
	/// Start presses are ignored until this one-second countdown reaches zero.
	/// </summary>
	float StartDelay = 1.0f;
	float HomeDelay = -1;
	public GameObject UI_End;

	public AudioClip MainMusic;
	
	// Use this for initialization
	void Start () 
    {
		// Pitch is reset to 1 because other scripts, such as Zombie, lower it; music starts only
		// if not already playing, so it carries on rather than restarting.
		AudioSource audio = (AudioSource)GameObject.FindGameObjectWithTag ("SoundManager").GetComponent ("AudioSource");
		audio.clip = MainMusic;
		audio.pitch = 1;
		if (!audio.isPlaying) 
		{
			audio.Play();
		}
        
        // Overwritten with the full colon-separated character list on every Start.
        PlayerPrefs.SetString("Char", "C_Girl:C_Rumbo:C_YGirl:C_NinjaT:C_WoodMan:C_Zombie:C_Naut:C_SnowMan:C_FZombie:C_BouncyBall:C_Firefighter:C_CaptainSpacey:C_Flea:C_Police:C_Convict:C_SuperCar:C_Jeep:C_Wizard:C_Pirate:C_Pumkin:C_Cat:C_BlackCat:C_Husky:C_Dog:C_Robot:C_Knight:C_SantaClaus:C_Soldier:C_Chef:C_TreasureHunter:C_ScienceTeacher:C_SoccerBall:C_StickyMan:C_PaperMan:C_HeavyKnight:C_Sprite");
		Joysticks = GameObject.FindGameObjectWithTag ("GameController");
		Height = GameObject.FindGameObjectWithTag ("UI_Height");

		Joysticks.SetActive (false);
		Height.SetActive (false);

		// Replaces any value set in the Inspector with the child named End.
		UI_End = transform.Find ("End").gameObject;


		// The prefab name comes from the PlayerPrefs key Player.
		GameObject player = Instantiate(Resources.Load(PlayerPrefs.GetString("Player")), new Vector3(0, 1, 0), Quaternion.identity)as GameObject;
		if (player.GetComponent<PlayerManager>().Name.Equals("PaperMan"))
		{
			player.transform.rotation = Quaternion.Euler(new Vector3(0,90.0f,0));
		}
		else
		{
			player.transform.rotation = Quaternion.Euler(new Vector3(0,180.0f,0));
		}
		UI_End.SetActive(false);

        if (!Advertisement.IsReady())
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize("UNITY_ADS_ANDROID_GAME_ID", false);
            }
            else
            {
                Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
            }
        }

        GoogleMobileAd.LoadInterstitialAd();
		GoogleAnalytics.StartTracking();

		// Setting First to 2 shows the tutorial only once; reparenting keeps world values, so
		// scale and anchored position are reset under UI_Popup.
		if (PlayerPrefs.GetInt ("First") == 1) {
			PlayerPrefs.SetInt ("First", 2);	
			GameObject tuto = Instantiate(Resources.Load("Tutorial"), new Vector3(0, 0, 0), Quaternion.identity)as GameObject;
			tuto.transform.parent =GameObject.FindGameObjectWithTag("UI_Popup").transform; 	
			tuto.transform.localScale = new Vector3(1,1,1);
			tuto.transform.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 0, 0);
		}

	}

	
    // Update is called once per frame
	void Update ()
    {
		if (StartDelay > 0)
			StartDelay -= Time.deltaTime;

		// Once a start sets 0.75 and it runs out, the else branch fires a single time and then
		// restores -1.
		if (HomeDelay > 0 && HomeDelay != -1) {
			HomeDelay -=Time.deltaTime;		
		}else if(HomeDelay != -1){
			Destroy(transform.FindChild("Home").gameObject);
			HomeDelay = -1;
			GameObject.FindGameObjectWithTag("UI_HeightLine").transform.FindChild("UP2").GetComponent<UnityEngine.UI.Image>().enabled = true;
			GameObject.FindGameObjectWithTag("UI_HeightLine").transform.FindChild("DOWN2").GetComponent<UnityEngine.UI.Image>().enabled = true;
			
		}

	}

	public void StartButton()
	{
		
		if (StartDelay <= 0) 
		{
			Destroy(transform.FindChild("Home").FindChild("Back").gameObject);
			Joysticks.SetActive (true);
			Height.SetActive (true);

			Height.GetComponent<GUIAnim> ().enabled = true;
			Joysticks.transform.FindChild ("Jump").GetComponent<GUIAnim> ().enabled = true;
			Joysticks.transform.FindChild ("Move").GetComponent<GUIAnim> ().enabled = true;
			transform.FindChild("Home").GetComponent<GUIAnim> ().enabled = true;
			// Home animates for 0.75 s before Update destroys it, and StartDelay of 10 blocks
			// repeat presses for ten seconds.
			HomeDelay = 0.75f;
			StartDelay = 10;

			
			Exit.SetActive(false);
			Back.SetActive(true);

			
		}


	}
}
