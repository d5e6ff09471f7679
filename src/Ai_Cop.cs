/*
 * Drives a physics-based chaser that pushes itself along world x every frame in the direction
 * chosen by Right. Update applies the push through Move and feeds speed and the "Land" child's
 * LandCheck flag to the animator. FixedUpdate damps x velocity. Touching a Player plays a hit clip
 * and knocks the player the other way.
 */
using UnityEngine;

public class Ai_Cop : MonoBehaviour {

	public Rigidbody rb;
	private Animator animator;
	public bool Right;
	public AudioClip hit;

	private float MaxSpeed = 5;

	void Start () {
		rb = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();


	}
	
	// Update is called once per frame
	void Update () {
		if (Right) {
			Move (new Vector2(1,0));
		} else {
			Move (new Vector2(-1,0));
		}
		animator.SetFloat("MoveSpeed", Mathf.Abs(rb.velocity.x));
		animator.SetBool("Land", transform.FindChild("Land").GetComponent<LandCheck>().Lands);

		// Destroys the cop once it falls faster than 10 units per second, for example after it
		// leaves a ledge.
		if (rb.velocity.y < -10) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step. With a 0.02 step, each step
	/// removes 10% of x velocity, and 20% above MaxSpeed.
	/// </summary>
	void FixedUpdate() {
		float accel = 5;

		if (rb.velocity.magnitude > 0) {
			
			rb.AddForce(new Vector3(rb.velocity.x*-1*accel*Time.deltaTime,0,0), ForceMode.VelocityChange);

			if (rb.velocity.magnitude > MaxSpeed) {
				rb.AddForce(new Vector3(rb.velocity.x*-1*accel*Time.deltaTime,0,0), ForceMode.VelocityChange);
			}
		}
	}

	public void Move(Vector2 move) {
		float accel = 6;

		// The direction is taken from the camera's yaw only. With move (1,0), relativeMove is the
		// camera's right vector, and only its normalized x part is applied, as 6 * deltaTime of
		// velocity change.
		Quaternion targetRotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
		Vector3 forward = targetRotation * Vector3.forward;
		Vector3 side = targetRotation * Vector3.right;
		Vector3 relativeMove = forward * move.y + side * move.x;
		Vector3 point = transform.position + relativeMove;
		Vector3 dir = point - transform.position;
		rb.AddForce(new Vector3(dir.normalized.x * accel *Time.deltaTime,0,0), ForceMode.VelocityChange);



		// Move is always called with a unit vector, so this test passes every call and the body
		// turns to face its travel direction.
		if (relativeMove.magnitude > 0.4) {
			Vector3 movement = point - transform.position;
			Quaternion look = Quaternion.LookRotation(movement);
			rb.MoveRotation(look);
		}
	}


	void OnCollisionEnter(Collision coll) {
		if (coll.transform.tag.Equals("Player")) {
			GameObject.FindGameObjectWithTag("SoundEffecter").GetComponent<SoundEffecter>().PlaySoundOneShot(hit);
			// The player is pushed opposite to this cop's heading: a cop with Right set knocks the
			// player 50 units per second toward -x.
			if (Right) {
				coll.transform.GetComponent<Rigidbody>().AddForce(new Vector3(-50,0,0), ForceMode.VelocityChange);
			} else {
				coll.transform.GetComponent<Rigidbody>().AddForce(new Vector3(50,0,0), ForceMode.VelocityChange);
			}
		}
	}



}
