/*
 * Drives a jet that sweeps across the screen and back as a hazard. Start picks a random speed, a
 * height offset yy around y and a side: the jet begins at x = -PosB, flies to x = PosB at height y
 * with its cloud trail on, then returns to -PosB at yy with the trail off and waits 1 to 3 seconds
 * before repeating. Touching the player plays a hit sound and knocks them sideways, unless a
 * shielded HeavyKnight absorbs it.
 */
using UnityEngine;

public class Jet : MonoBehaviour {

	private float PosB = -30.0f;

	private bool Back = false;

	private float ReturnTime = 0.0f;

	public bool Right = false;
	public float Speed;
	public float y;

	public float yy;

	public JetCloud cloud;

	public AudioClip hit;

	public AudioClip shield;

	// Use this for initialization
	void Start () {
		// Speed adds 0 to 10 units per second to both legs: the outbound leg moves at 12 + Speed
		// and the return leg at 10 + Speed / 2.
		Speed = Random.Range (0.0f, 10.0f);
		yy = y + Random.Range (-15.0f, 15.0f);
	
		// Right is true when PosB is -30, so the jet starts at x 30 and heads toward negative x.
		if (Random.Range (0, 2) == 1) {
			Right = true;
			PosB = -30;

			this.transform.position = new Vector3 (-PosB, yy, 1);
		} else {
			Right = false;
			PosB = 30;

			this.transform.position = new Vector3(-PosB, yy, 1);
		}

		GetComponent<AudioSource> ().Play ();

		// The jet starts at scale 0.1, the same scale each return leg restores.
		transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		
		// The volume is read once here; later SoundManager changes do not reach an already spawned
		// jet.
		GetComponent<AudioSource> ().volume = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// While ReturnTime is positive the jet idles off-screen at the start side.
		if (ReturnTime <= 0.0f) {
			if (Back) {
				
				cloud.enabled = false;

				this.transform.position = Vector3.MoveTowards (this.transform.position, new Vector3 (-PosB, yy, this.transform.position.z), (10.0f+(Speed/2)) * Time.fixedDeltaTime);

				if (PosB > 0) {
					
					if (yy > y) {
						// The tilt is y - yy degrees; yaw 180 mirrors the model when PosB is
						// negative.
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, y - yy));
					} else {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, y - yy));
					}
				} else {
					if (yy > y) {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, y - yy));
					} else {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, y - yy));
					}
				}

				// Exact equality works because MoveTowards lands exactly on its target once the
				// remaining distance fits in one step.
				if (this.transform.position.x == -PosB) {
					
					ReturnTime = Random.Range(1.0f, 3.0f);

					Back = false;

					// The idle position uses z 1 and scale 0.1, the same as the outbound leg,
					// while the return leg runs at z 0 and full scale.
					this.transform.position = new Vector3 (-PosB, yy, 1);

					this.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				}
			} else {
				// The trail is switched on only while x is strictly between -16 and 16.
				if (this.transform.position.x > -16) {
					if (this.transform.position.x < 16) {
						cloud.enabled = true;
					}
				}

				this.transform.position = Vector3.MoveTowards (this.transform.position, new Vector3 (PosB, y, this.transform.position.z), (12.0f+Speed) * Time.fixedDeltaTime);

				if (PosB > 0) {
					
					if (yy < y) {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, y - yy));
					} else {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, y - yy));
					}
				} else {
					if (yy < y) {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, y - yy));
					} else {
						this.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, y - yy));
					}
				}



				if (this.transform.position.x == PosB) {

					Back = true;

					this.transform.position = new Vector3(PosB, y, 0);

					this.transform.localScale = new Vector3(1, 1, 1);
				}
			}
		} else {
			ReturnTime -= Time.fixedDeltaTime;
		}

	}

	void OnCollisionEnter(Collision coll){
		if (coll.transform.tag.Equals ("Player")) {

			bool isEnd = true;

			float speed = 50.0f;
			if (coll.transform.GetComponent<PlayerManager> ().Name.Equals ("Rumbo")) {
				speed = 30.0f;
			}

			if (coll.transform.GetComponent<PlayerManager> ().Name.Equals ("HeavyKnight")) {
				if (coll.transform.GetComponent<HeavyKnight>().Shield)
				{
					isEnd = false;
					coll.transform.GetComponent<HeavyKnight>().Hit();
					GameObject.FindGameObjectWithTag ("SoundEffecter").GetComponent<SoundEffecter> ().PlaySoundOneShot (shield);
				}
			}

			if (isEnd) {
				GameObject.FindGameObjectWithTag ("SoundEffecter").GetComponent<SoundEffecter> ().PlaySoundOneShot (hit);

				// The push direction follows the side chosen in Start, not the leg the jet is on;
				// Rumbo is pushed at 30 instead of 50.
				if (PosB > 0.0f) {
					coll.transform.GetComponent<Rigidbody>().AddForce (new Vector3 (-speed, 0, 0), ForceMode.VelocityChange);
				} else {
					coll.transform.GetComponent<Rigidbody>().AddForce (new Vector3 (speed, 0, 0), ForceMode.VelocityChange);
				}
			}
		}
	}
}
