/*
 * Runs a physics-driven player character. Update plays idle sounds, applies A/D key movement,
 * feeds the animator and tracks the best landed height for the chosen direction; FixedUpdate damps
 * horizontal speed. Move and Jump are public, and Move is also called from Update. Both read
 * ground state from the LandCheck on the child named "Land". A run starts on the first landed
 * frame away from y = 0, which fixes the direction (Axis 1 up, -1 down) here and on the
 * GameManager. Falling faster than 8 units per second sets Restart, which after Restarttime saves
 * scores, shows the end UI and destroys the player.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;

public class PlayerManager : MonoBehaviour {

	public string Name = "";
	public GameObject UI_End;

	public GameObject JumpEff;

	public float Height = 0;
	public float AddHeight = 0;
	/// <summary>
	/// Seconds until the next idle sound. It starts at 0, so the first idle sound plays on the
	/// first frame.
	/// </summary>
	private float Idlesoundt = 0;

	private float movesoundt = 0;
	public Rigidbody rb;
	public Animator animator;
	public float Accel = 20;
	public float AirAccel = 7;
	
	public float Jump1 = 3;
	public float Jump2 = 2.5f;
	public float Jump3 = 2.5f;
	public float JumpAccel1 = 0;
	public float JumpAccel2 = 0;
	public float JumpAccel3 = 0;
	public float JumpClimb = 2.5f;
	/// <summary>
	/// Multiplied by transform.forward.x for the horizontal push of a climb jump. With -1, it
	/// pushes opposite the facing direction.
	/// </summary>
	public float JumpClimbrebound = -1;

	public bool Jump3Active = false;
	public float IdlesoundTimeMin = 2;
	public float IdlesoundTimeMax = 2;

	public float Decel = 5;
	private float AirDecel = 2;
	private float MaxSpeed = 20;
	/// <summary>
	/// Cooldown, set to 0.7 s by a climb jump. While it is positive, Jump skips the climbing
	/// branch.
	/// </summary>
	private float climbjumplimit = 0;
	/// <summary>
	/// Delay in seconds between Restart being set and the end sequence. It counts down only while
	/// Restart is true.
	/// </summary>
	private float Restarttime = 0.5f;

	public bool Restart = false;
	public bool Started = false;
	/// <summary>
	/// Set when the end sequence runs, so the sequence runs only once.
	/// </summary>
	private bool End = false;
	private GameManager GM;
	private GameObject GH;
	/// <summary>
	/// Best of the chosen direction as a positive number, set when the run starts. The height
	/// tracking compares against it to retitle the best label.
	/// </summary>
	private float Top;

	private PlayerAudio PA;
	private bool EndSound = false;
	/// <summary>
	/// 0 until a run starts, then 1 for rising or -1 for falling.
	/// </summary>
	public int Axis = 0;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		animator = GetComponent<Animator>();
		if (GameObject.FindGameObjectWithTag("Manager") != null) {
			GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		}
		PA = GetComponent<PlayerAudio> ();
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			UI_End = GameObject.FindGameObjectWithTag("UI").GetComponent<UIScript>().UI_End;
		}
		Idlesoundt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Idlesoundt -= Time.deltaTime;
		if (Idlesoundt <= 0 && PA != null) {
			PA.SoundIdle();
			Idlesoundt = Random.Range(IdlesoundTimeMin, IdlesoundTimeMax);
		}

		if (Input.GetKey (KeyCode.A)) {
			Move(new Vector2(-1, 0));
		}
		if (Input.GetKey (KeyCode.D)) {
			Move(new Vector2(1, 0));
		}

		if (climbjumplimit > 0) {
			climbjumplimit -= Time.deltaTime;
		}
		if (animator != null) {
			animator.SetFloat ("MoveSpeed", Mathf.Abs(rb.velocity.x));
			animator.SetBool ("Land", transform.FindChild ("Land").GetComponent<LandCheck> ().Lands);
			animator.SetBool ("Climb", transform.FindChild ("Climb").GetComponent<Climb> ().Climbs);
		}
		// A downward speed beyond 8 ends the run. The camera stops following, and the tagged level
		// objects are destroyed at once, before the Restart delay runs out. This repeats on every
		// frame the speed stays above 8.
		if (rb.velocity.y < -8) {
			Restart = true;
			Camera.main.GetComponent<FollowPlayer>().enabled = false;
			Destroy(GameObject.FindGameObjectWithTag("Manager"));
			Destroy(GameObject.FindGameObjectWithTag("Wind"));
			Destroy(GameObject.FindGameObjectWithTag("Mold"));
			Destroy(GameObject.FindGameObjectWithTag("Map"));
		}

		if (Restart) {
			// Turning the colliders into triggers lets the player pass through geometry during the
			// delay.
			if(GetComponent<BoxCollider>() != null){
				GetComponent<BoxCollider>().isTrigger = true;
			}
			if(GetComponent<SphereCollider>() != null){
				GetComponent<SphereCollider>().isTrigger = true;
			}
			Restarttime -= Time.deltaTime;
			
			if (Restarttime <= 0 && !End) {
				// ADCount rises by one at each run end and is not reset here. From the ninth end
				// onward, every end calls the interstitial ad.
				PlayerPrefs.SetInt("ADCount", PlayerPrefs.GetInt("ADCount")+1);
				if(PlayerPrefs.GetInt("ADCount") >= 9){
					GoogleMobileAd.ShowInterstitialAd();
				}
				End = true;
				Camera.main.transform.GetComponent<FollowPlayer>().Height = Mathf.Abs(Height);
				if(GM.Axis == 1){
					GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().SetRisingScore((int)Height);
					// Falling heights are negative, so Best_DOWN is stored negative and compared
					// by absolute value.
					if(PlayerPrefs.GetInt("Best_UP") < Height){
						PlayerPrefs.SetInt("Best_UP", (int)Height);
					}
				} else if(GM.Axis == -1){
					GameObject.FindGameObjectWithTag("GooglePlay").GetComponent<GooglePlay>().SetFallingScore((int)Mathf.Abs(Height));
					if(Mathf.Abs(PlayerPrefs.GetInt("Best_DOWN")) < Mathf.Abs(Height)){
						PlayerPrefs.SetInt("Best_DOWN", (int)Height);
					}
				}
				
				UI_End.SetActive(true);
				UI_End.GetComponent<EndScript>().OnRank();
				// Destroy is deferred to the end of the frame, so childCount stays fixed during
				// this loop and every marker is removed.
				for(int i = 0; i < GameObject.FindGameObjectWithTag("UI_HeightLine").transform.childCount; i++){
					Destroy(GameObject.FindGameObjectWithTag("UI_HeightLine").transform.GetChild(i).gameObject);
				}

				GameObject.FindGameObjectWithTag("GameController").SetActive(false);

				for(int i = 0 ; i < UI_End.transform.childCount; i++){
					UI_End.transform.GetChild(i).GetComponent<GUIAnim>().enabled = true;
				}

				Destroy(gameObject);
			}
		}

		// Height only updates while grounded. It is y times 10, rounded, so y = 12.34 gives 123.
		if (transform.FindChild ("Land").GetComponent<LandCheck> ().Land && !Restart && GM != null) {
			if(GH == null) {
				GH = GameObject.FindGameObjectWithTag ("UI_Height");
			}
			if(GM.Axis == 1){
				// The check uses the unrounded y*10, so Height can only rise while rising. The
				// mirrored branch below can only lower it.
				if(Height < transform.position.y*10){
					Height = Mathf.Round((transform.position.y)*10);
					if(Height > Top){
						GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<Text>().text = "-Top " + Mathf.Abs(Height) + "m-";
					}
				}
				if(GH != null){
					GH.GetComponent<Text>().text = Height + "m";
				}
			} else if(GM.Axis == -1){
				if (Height > transform.position.y*10) {
					Height = Mathf.Round((transform.position.y)*10);
					// Top is positive, so a falling height beats it when it is below -Top.
					if(Height < -Top){
						GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<Text>().text = "-Top " + Mathf.Abs(Height) + "m-";
					}
				}
				if(GH != null){
					GH.GetComponent<Text>().text = Mathf.Abs(Height) + "m";
				}
			}
			// Picks the direction on the first grounded frame past the threshold. Between the two
			// thresholds nothing happens. SoccerBall's 0.2 offset moves both thresholds, to 0.3
			// and 0.1.
			if(!Started){
				float adjust = 0;
				if(Name.Equals("SoccerBall")){
					adjust = 0.2f;
				}
				if(transform.position.y > 0.1f + adjust){
					// A bought head start is stored in meters. For example, 1500 moves the player
					// to y = 151, the tap marker to 149.9 and TapLineCount to 150. The value is
					// then cleared, so it is used once.
					if(PlayerPrefs.GetFloat("UP_Start") > 0){
						GameObject.FindGameObjectWithTag("SoundEffecter").GetComponent<SoundEffecter>().Play_GameEnd();
						transform.position = new Vector3(0, PlayerPrefs.GetFloat("UP_Start")/10 + 1, 0);
						GameObject.FindGameObjectWithTag("Map").transform.FindChild("Rising_Tap").position = new Vector3(0, PlayerPrefs.GetFloat("UP_Start")/10 -0.1f, 0);
						GM.TapLineCount = (int)(PlayerPrefs.GetFloat("UP_Start")/10);
						PlayerPrefs.SetFloat("UP_Start", 0);
					}
					GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<Text>().text = "-Top " + PlayerPrefs.GetInt("Best_UP") + "m-";
					GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<GUIAnim>().enabled = true;
					BestLine(PlayerPrefs.GetInt("Best_UP"));
					Top = PlayerPrefs.GetInt("Best_UP");
					GM.Axis = 1;
					Axis = 1;
					PlayerPrefs.SetInt("LastAxis", 1);
					Started = true;
					// Wind starts 25 units below a rising player and is told whom to follow.
					GameObject wind = GameObject.FindGameObjectWithTag("Wind");
					wind.transform.position = new Vector3(-20, transform.position.y - 25, 0);
					wind.GetComponent<Wind>().Player = gameObject;
					wind.GetComponent<Wind>().Axis = 1;
					wind.GetComponent<Wind>().start = true;
				} else if(transform.position.y < -0.1f + adjust){
					// DOWN_Start is negative. For example, -1500 moves the player to y = -149, the
					// marker to -150.1 and TapLineCount to 150.
					if(PlayerPrefs.GetFloat("DOWN_Start") < 0){
						GameObject.FindGameObjectWithTag("SoundEffecter").GetComponent<SoundEffecter>().Play_GameEnd();
						transform.position = new Vector3(0, PlayerPrefs.GetFloat("DOWN_Start")/10 + 1, 0);
						GameObject.FindGameObjectWithTag("Map").transform.FindChild("Falling_Tap").position = new Vector3(0, PlayerPrefs.GetFloat("DOWN_Start")/10 -0.1f, 0);
						GM.TapLineCount = Mathf.Abs((int)(PlayerPrefs.GetFloat("DOWN_Start")/10));
						PlayerPrefs.SetFloat("DOWN_Start", 0);
					}
					BestLine(PlayerPrefs.GetInt("Best_DOWN"));
					GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<Text>().text = "-Top " + Mathf.Abs(PlayerPrefs.GetInt("Best_DOWN")) + "m-";
					GameObject.FindGameObjectWithTag("UI_LastBest").GetComponent<GUIAnim>().enabled = true;
					Top = Mathf.Abs(PlayerPrefs.GetInt("Best_DOWN"));
					GM.Axis = -1;
					Axis = -1;
					PlayerPrefs.SetInt("LastAxis", -1);
					Started = true;
					GameObject wind = GameObject.FindGameObjectWithTag("Wind");
					// For a falling run, Wind starts 25 units above the player.
					wind.transform.position = new Vector3(-20, transform.position.y + 25, 0);
					wind.GetComponent<Wind>().Player = gameObject;
					wind.GetComponent<Wind>().start = true;
					wind.GetComponent<Wind>().Axis = -1;
				}
			}
		}
	}

	/// <summary>
	/// Adds a best-height marker only when the absolute best exceeds 50. It is placed at Best/10 in
	/// the line container, so 3700 gives 370.
	/// </summary>
	void BestLine(int Best){
		if(Mathf.Abs(Best) > 50){
			GameObject score = (GameObject)Instantiate (Resources.Load ("Score"), new Vector3 (0, 0, 0), Quaternion.identity);
			score.transform.parent = GameObject.FindGameObjectWithTag ("UI_HeightLine").transform;
			score.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (0, Best/10f, 1);
		}
	}

	void FixedUpdate () {
		// Each step removes x·decel·deltaTime of horizontal speed. With Decel 5 and a 0.02 s step,
		// that is 10% on the ground, or 4% in the air with AirDecel 2. The damping doubles when
		// the full velocity, vertical included, exceeds MaxSpeed.
		float decel = (transform.FindChild ("Land").GetComponent<LandCheck> ().Land) ? Decel : AirDecel;
		if (rb.velocity.magnitude > 0){
			rb.AddForce(new Vector3(rb.velocity.x * -1 * decel * Time.deltaTime, 0, 0), ForceMode.VelocityChange);
			if (rb.velocity.magnitude > MaxSpeed){
				rb.AddForce(new Vector3(rb.velocity.x * -1 * decel * Time.deltaTime, 0, 0), ForceMode.VelocityChange);
			}
		}
	}

	public void MoveStart(){
		// Clears horizontal and depth speed but keeps vertical speed.
		rb.velocity = new Vector3 (0f, rb.velocity.y, 0f);
	}
	public void MoveLeft(){
		Move (new Vector2(-1, 0));
	}
	public void MoveRight(){
		Move (new Vector2(1, 0));
	}
	public void Move(Vector2 move){
		float accel = (transform.FindChild ("Land").GetComponent<LandCheck> ().Land) ? Accel : AirAccel;
			// The input is rotated by the camera's yaw, and only the x part of its normalized
			// direction is used. With yaw 0, Accel 20 and a 0.016 s frame, one right press adds
			// 0.32 to x velocity.
			Quaternion rot = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
			Vector3 up = rot * Vector3.forward;
			Vector3 right = rot * Vector3.right;
			
			Vector3 direction = up * move.y + right * move.x;
			
			Vector3 movePos = transform.position + direction;
			
			Vector3 direction2 = movePos - transform.position;
			
			rb.AddForce(new Vector3(direction2.normalized.x * accel * Time.deltaTime, 0, 0), ForceMode.VelocityChange);
			// Turns toward the movement direction at 6·deltaTime per call. For unit inputs the
			// magnitude is 1, so the turn always happens.
			if (direction.magnitude > 0.4) {
				Vector3 targetVector = movePos - transform.position;
				Quaternion targetRotation = Quaternion.LookRotation (targetVector);
				rb.MoveRotation (Quaternion.Lerp (transform.rotation, targetRotation, 6 * Time.deltaTime));
			}
	}

	public void Jump(){
		// Priority runs: climb jump, then the Name-specific branches, then ground, second and
		// third jumps. While climbing inside the cooldown, control falls through to later
		// branches. If the cooldown is over but JumpClimb is false, nothing happens.
		if (transform.FindChild ("Climb").GetComponent<Climb> ().Climbs && climbjumplimit <= 0) {
			if(transform.FindChild ("Climb").GetComponent<Climb> ().JumpClimb){
				PA.SoundClimbJump();
				climbjumplimit = 0.7f;
				animator.SetBool("ClimbJump", true);
				// Speed is zeroed first, so facing +x gives exactly (-1, 2.5, 0) with the
				// defaults.
				rb.velocity = new Vector3(0, 0, 0);
				GetComponent<Rigidbody>().AddForce(new Vector3(JumpClimbrebound * transform.forward.x, JumpClimb, 0), ForceMode.VelocityChange);
			}
		} else if(Name.Equals("Robot")){
			Robot robot = GetComponent<Robot>();
			// Jump turns the thruster off, or on once firetime is spent. A grounded jump happens
			// only while it is off and still cooling down.
			if(robot.on){
				robot.on = false;
			} else if(!robot.on && robot.firetime <= 0){
				robot.on = true;
			} else if (transform.FindChild ("Land").GetComponent<LandCheck> ().Lands) {
				transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
				if (animator.GetBool ("ClimbJump")) {
					animator.SetBool ("ClimbJump", false);
				}
				PA.SoundJump1 ();
				animator.SetBool ("Jump", true);
				// Zeroing vertical speed makes jump height independent of prior motion. The
				// horizontal push is half the current x speed plus JumpAccel1 along the facing
				// direction.
				rb.velocity = new Vector3 (rb.velocity.x, 0, rb.velocity.z);
				GetComponent<Rigidbody> ().AddForce (new Vector3 (rb.velocity.x/2 + JumpAccel1 * transform.forward.x, Jump1, 0), ForceMode.VelocityChange);
				GameObject jumpeff = (GameObject)Instantiate (JumpEff, transform.position, Quaternion.identity);
				jumpeff.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			}

		}else if(Name.Equals("Sprite")){
			CSprite sprite = GetComponent<CSprite>();
			if (transform.FindChild ("Land").GetComponent<LandCheck> ().Lands) {
				transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
				if (animator.GetBool ("ClimbJump")) {
					animator.SetBool ("ClimbJump", false);
				}
				PA.SoundJump1 ();
				animator.SetBool ("Jump", true);
				rb.velocity = new Vector3 (rb.velocity.x, 0, rb.velocity.z);
				GetComponent<Rigidbody> ().AddForce (new Vector3 (rb.velocity.x/2 + JumpAccel1 * transform.forward.x, Jump1, 0), ForceMode.VelocityChange);
				GameObject jumpeff = (GameObject)Instantiate (JumpEff, transform.position, Quaternion.identity);
				jumpeff.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			} else if (transform.FindChild ("Land").GetComponent<LandCheck> ().Land2) {
				transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
				transform.FindChild ("Land").GetComponent<LandCheck> ().Land2 = false;
				// The bubble's float is the air action in place of a second jump. Pressing again
				// while gravity is off pops the bubble.
				rb.velocity = new Vector3 (rb.velocity.x, rb.velocity.y / 1.5f, rb.velocity.z);
				rb.useGravity = false;
				sprite.bubble.SetActive(true);
				sprite.time = 1.2f;
			} else if (!rb.useGravity){
				sprite.bubble.SetActive(false);
				rb.useGravity = true;
				sprite.time = 0;
			}
		}else if (transform.FindChild ("Land").GetComponent<LandCheck> ().Lands && Jump1 >= 0) {
			transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
			if(animator.GetBool("ClimbJump")){
				animator.SetBool("ClimbJump", false);
			}
			PA.SoundJump1();
			animator.SetBool("Jump", true);
			rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
			GetComponent<Rigidbody>().AddForce(new Vector3(rb.velocity.x/2 + JumpAccel1 * transform.forward.x, Jump1, 0), ForceMode.VelocityChange);
			GameObject jumpeff = (GameObject)Instantiate(JumpEff, transform.position, Quaternion.identity);
			jumpeff.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else if (transform.FindChild ("Land").GetComponent<LandCheck> ().Land2 && Jump2 >= 0) {
			transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
			transform.FindChild ("Land").GetComponent<LandCheck> ().Land2 = false;
			if(animator.GetBool("ClimbJump")){
				animator.SetBool("ClimbJump", false);
			}
			PA.SoundJump2();
			animator.SetBool("Jump2", true);
			// Downward speed is damped before adding Jump2. For example, -4 becomes -0.8 and -10
			// becomes -5.
			if(rb.velocity.y >(-5)){
				rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y/5f, rb.velocity.z);
			} else {
				rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y/2f, rb.velocity.z);
			}
			GetComponent<Rigidbody>().AddForce(new Vector3(rb.velocity.x/2 + JumpAccel2 * transform.forward.x, Jump2, 0), ForceMode.VelocityChange);
			GameObject jumpeff = (GameObject)Instantiate(JumpEff, transform.position, Quaternion.identity);
			jumpeff.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else if (transform.FindChild ("Land").GetComponent<LandCheck> ().Land3 && Jump3Active) {
			transform.FindChild ("Land").GetComponent<LandCheck> ().Lands = false;
			transform.FindChild ("Land").GetComponent<LandCheck> ().Land2 = false;
			// Clearing all three flags blocks further air jumps until LandCheck sets them again.
			transform.FindChild ("Land").GetComponent<LandCheck> ().Land3 = false;
				if (animator.GetBool ("ClimbJump")) {
					animator.SetBool ("ClimbJump", false);
				}
				PA.SoundJump3 ();
				// Only "Knight" has its own third-jump animation; other characters reuse Jump2.
				if (Name.Equals ("Knight")) {
					animator.SetBool ("Jump3", true);
				} else {
					animator.SetBool ("Jump2", true);
				}
				transform.FindChild ("Land").GetComponent<LandCheck> ().Land3 = false;
				if (rb.velocity.y > (-5)) {
					rb.velocity = new Vector3 (rb.velocity.x, rb.velocity.y / 4f, rb.velocity.z);
				} else {
					rb.velocity = new Vector3 (rb.velocity.x, rb.velocity.y / 2f, rb.velocity.z);
				}
				GetComponent<Rigidbody> ().AddForce (new Vector3 (rb.velocity.x/2 + JumpAccel3 * transform.forward.x, Jump3, 0), ForceMode.VelocityChange);
				GameObject jumpeff = (GameObject)Instantiate (JumpEff, transform.position, Quaternion.identity);
				jumpeff.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
	}
}
