/*
 * Applies timed potion effects to the player and, in the Main scene, spawns the research prefab
 * above itself every 4 to 6 seconds. Each potion method sets its flag, starts the shared time
 * countdown and writes new PlayerManager values; Update counts down only the first set flag in m,
 * p, s, l order, restores the values at zero and eases the scale toward that effect's target.
 */
using UnityEngine;

public class Teacher : MonoBehaviour {

	public GameObject research;
	public GameObject Aura;
	public GameObject Virus;

	/// <summary>
	/// Seconds until the next research spawn, re-rolled between 4 and 6 after each spawn.
	/// </summary>
	private float researchtime;

	private bool Game;

	public bool mpotion = false;
	public bool ppotion = false;
	public bool spotion = false;
	public bool lpotion = false;
	
	/// <summary>
	/// Shared countdown for whichever potion is active; each potion method overwrites it, so a new
	/// potion restarts the timer rather than adding to it.
	/// </summary>
	private float time = 1f;

	// Use this for initialization
	void Start () {
		// Spawning only runs when the loaded scene is named Main.
		Game = Application.loadedLevelName.Equals("Main");
		researchtime = Random.Range(4f, 6f);
	}

	// Update is called once per frame
	void Update () {
		if(Game){
			researchtime -= Time.deltaTime;
			if(researchtime <= 0f){
				// Spawn height scales with the object's size: at scale 0.3 the prefab appears 0.75
				// units above; parenting keeps it moving with this object.
				GameObject obj  = Instantiate(research, new Vector3(transform.position.x, transform.position.y+ transform.localScale.y * 2.5f, transform.position.z), Quaternion.identity) as GameObject;
				obj.transform.parent = transform;
				researchtime = Random.Range(4f, 6f);
			}

		}


		if(mpotion){
			time -= Time.deltaTime;
			if(transform.localScale.x != 0.15f){
				// Eases 5% of the gap per frame at 60 fps (3 × 1/60): from 0.3 the next scale is
				// 0.2925; once at or under 0.2 it snaps to 0.15 so it stops changing.
				if(transform.localScale.x > 0.2f){
					float lerp = Mathf.Lerp(transform.localScale.x, 0.15f, 3f * Time.deltaTime);
					transform.localScale = new Vector3(lerp, lerp, lerp);
				}else{
					transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
				}
			}
			if(time <= 0f){
				mpotion = false;
				// Restores only the values mPotion changed.
				GetComponent<PlayerManager>().AirAccel = 4f;
				GetComponent<PlayerManager>().Jump1 = 2.9f;
				GetComponent<PlayerManager>().Jump2 = 2.3f;
				GetComponent<PlayerAudio>().SoundSub3();
			}

		}else if(ppotion){
			time -= Time.deltaTime;
			if(transform.localScale.x != 1){
				// Grows toward 1 and snaps once past 0.9.
				if(transform.localScale.x < 0.9f){
					float lerp = Mathf.Lerp(transform.localScale.x, 1f, 3f * Time.deltaTime);
					transform.localScale = new Vector3(lerp, lerp, lerp);
				}else if(transform.localScale.x > 0.9f){
					transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
			if(time <= 0f){
				ppotion = false;
				GetComponent<PlayerManager>().Accel = 11f;
				GetComponent<PlayerManager>().Jump1 = 2.9f;
				GetComponent<PlayerManager>().Jump2 = 2.3f;
				GetComponent<PlayerAudio>().SoundSub2();
			}

		}else if(spotion){
			time -= Time.deltaTime;
			if(time <= 0f){
				spotion = false;
				// Looks up the SoundManager by tag to reset the music pitch that sPotion raised.
				GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1f;
				GetComponent<PlayerManager>().Accel = 11f;
				GetComponent<PlayerManager>().AirAccel = 4f;
				GetComponent<PlayerManager>().Jump1 = 2.9f;
				GetComponent<PlayerManager>().Jump2 = 2.3f;
			}
		}else if(lpotion){
			time -= Time.deltaTime;
			if(time <= 0f){
				lpotion = false;
				GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1f;
				GetComponent<PlayerManager>().Accel = 11f;
				GetComponent<PlayerManager>().AirAccel = 4f;
				GetComponent<PlayerManager>().Jump1 = 2.9f;
				GetComponent<PlayerManager>().Jump2 = 2.3f;
			}
		}else{
			// With no active potion the scale settles back to 0.3, snapping once within 0.05 of
			// it.
			if(transform.localScale.x != 0.3f){
				if(Mathf.Abs(transform.localScale.x - 0.3f) > 0.05f){
					float lerp = Mathf.Lerp(transform.localScale.x, 0.3f, 3f * Time.deltaTime);
					transform.localScale = new Vector3(lerp, lerp, lerp);
				}else{
					transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
				}
			}
		}
	}

	public void mPotion(){
		GetComponent<PlayerAudio>().SoundSub1();
		mpotion = true;
		time = Random.Range(3f, 5f);
		GetComponent<PlayerManager>().AirAccel = 6.5f;
		GetComponent<PlayerManager>().Jump1 = 4f;
		GetComponent<PlayerManager>().Jump2 = 2f;
		GetComponent<PlayerAudio>().SoundSub2();
		
	}

	public void pPotion(){
		GetComponent<PlayerAudio>().SoundSub1();
		ppotion = true;
		time = Random.Range(3f, 5f);
		GetComponent<PlayerManager>().Accel = 13f;
		GetComponent<PlayerManager>().Jump1 = 3.6f;
		GetComponent<PlayerManager>().Jump2 = 2.8f;
		GetComponent<PlayerAudio>().SoundSub3();

	}

	public void sPotion(){
		GetComponent<PlayerAudio>().SoundSub1();
		spotion = true;
		time = 4f;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 1.3f;
		GameObject obj  = Instantiate(Aura, new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z), Quaternion.identity) as GameObject;
		obj.transform.parent = transform;
		GetComponent<PlayerManager>().Accel = 18f;
		GetComponent<PlayerManager>().AirAccel = 6.5f;
		GetComponent<PlayerManager>().Jump1 = 3.2f;
		GetComponent<PlayerManager>().Jump2 = 2.7f;
	}

	public void lPotion(){
		GetComponent<PlayerAudio>().SoundSub1();
		lpotion = true;
		time = 4f;
		// Slows the music to 0.7 pitch for the 4-second effect; the lpotion branch in Update
		// resets it to 1.
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().pitch = 0.7f;
		GameObject obj  = Instantiate(Virus, new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z), Quaternion.identity) as GameObject;
		obj.transform.parent = transform;
		GetComponent<PlayerManager>().Accel = 8f;
		GetComponent<PlayerManager>().AirAccel = 3f;
		GetComponent<PlayerManager>().Jump1 = 2.6f;
		GetComponent<PlayerManager>().Jump2 = 2.2f;
	}
}
