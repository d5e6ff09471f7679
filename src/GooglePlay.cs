/*
 * A game-services and ads helper that persists across scene loads. At start it connects
 * automatically when a previous login was recorded or on Android, and it sets up interstitial ads
 * whose open event resets the ADCount preference. Leaderboard requests show the board at once when
 * connected. Otherwise they start a connect and let Update finish the request one second later,
 * recording GoogleLogin = 1 if the connection is up by then. Score submission and rank queries do
 * nothing, or return 0, while disconnected.
 */
using UnityEngine;
using UnionAssets.FLE;

public class GooglePlay : MonoBehaviour
{
	private bool login;
	private bool loginendgame;
	private float logintime = 1;
	private float loginendgametime = 1;
	// Use this for initialization
	void Start () {
		
		
		// Passing the component keeps its whole GameObject across scene loads, so pending timers
		// in Update keep running.
		DontDestroyOnLoad (this);

		
		if(PlayerPrefs.GetInt("GoogleLogin")==1 || Application.platform ==RuntimePlatform.Android)
		{
			Connect();
		}	

		GoogleMobileAd.Init ();
		GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");
		GoogleMobileAd.addEventListener( "on_interstitial_ad_loaded", OnInterstitialLoaded);
		GoogleMobileAd.addEventListener( "on_interstitial_ad_opened", OnInterstitialOpen);
	}
	/// <summary>
	/// These IDs are used both to submit scores and to show the matching leaderboard.
	/// </summary>
	private string risingID = "Rising";
	private string fallingID = "Falling";
	
	private bool IsInterstitialAdReady = false;
	private void OnInterstitialLoaded() {
		IsInterstitialAdReady = true;
	}

	private void OnInterstitialOpen() {
		IsInterstitialAdReady = false;
		
		PlayerPrefs.SetInt ("ADCount", 0);
	}

	private void Connect()
	{
		SA_Singleton<UM_GameServiceManager>.instance.Connect ();
	}
	// Update is called once per frame
	void Update () {
		
		if(login)
		{
			logintime -= Time.deltaTime;
			
			// Shows the leaderboards one second after a connect request, without checking that it
			// succeeded; the login is remembered only once connected.
			if(logintime <=0f)
			{
				login = false;
				logintime = 1;
				SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardsUI();
				if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
				{
					PlayerPrefs.SetInt("GoogleLogin",1);
				}
			}
		}

		if(loginendgame)
		{

			loginendgametime -= Time.deltaTime;
			if(loginendgametime <=0f)
			{
				loginendgametime =1;
				loginendgame = false;
				// The deferred path picks the board from the LastAxis preference, not from which
				// Load method started it. It submits the camera's FollowPlayer.Height as the
				// score, and the submit is skipped if the connection is still not up.
				if(PlayerPrefs.GetInt("LastAxis") == 1)
				{
					SetRisingScore((int)Camera.main.GetComponent<FollowPlayer>().Height);
					SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardUI(risingID);
				}else{
					SetFallingScore((int)Camera.main.GetComponent<FollowPlayer>().Height);
					SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardUI(fallingID);
				}

				if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
				{
					PlayerPrefs.SetInt("GoogleLogin",1);
				}
			}

		}
	}

	public void Login()
	{
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardsUI();
		}else{
			SA_Singleton<UM_GameServiceManager>.instance.Connect();
			login = true;
		}
	}


	public void SetRisingScore(int score)
	{
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(risingID, score);
		}
	}

	public void SetFallingScore(int score)
	{
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(fallingID, score);
		}
	}

	/// <summary>
	/// Returns 0 while disconnected, so that case looks the same as a rank of 0.
	/// </summary>
	public int GetRisingRank()
	{
		int rank=0;
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			rank = SA_Singleton<UM_GameServiceManager>.instance.GetCurrentPlayerRank(risingID);
		}
		return rank;
	}

	public int GetFallingRank()
	{
		int rank=0;
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			rank = SA_Singleton<UM_GameServiceManager>.instance.GetCurrentPlayerRank(fallingID);
		}
		return rank;
	}

	public void LoadRisingRanking()
	{
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardUI(risingID);
		}else{
			Connect();
			loginendgame = true;
		}
	}

	public void LoadFallingRanking()
	{
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardUI(fallingID);
		}else{
			Connect();
			loginendgame = true;
		}
	}
		
}
