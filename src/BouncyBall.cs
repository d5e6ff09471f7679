/*
 * Turns a character into an automatic bouncer. Whenever the "Land" child's LandCheck reports
 * ground, the flag is cleared so it fires once per landing. The jump animation and sound are set,
 * vertical velocity is zeroed, and a jump impulse from PlayerManager is added.
 */
using UnityEngine;

public class BouncyBall : MonoBehaviour {

	private Animator animator;
	private Rigidbody rb;

	void Start () {
		animator = transform.GetComponent<Animator>();
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.FindChild("Land").GetComponent<LandCheck>().Lands) {
			transform.FindChild("Land").GetComponent<LandCheck>().Lands = false;
			if (animator.GetBool ("ClimbJump")) {
				animator.SetBool("ClimbJump", false);
			}
			GetComponent<PlayerAudio>().SoundJump1();
			animator.SetBool("Jump", true);
			rb.velocity = new Vector3(rb.velocity.x, 0, 0);
			// The x impulse is half the current x velocity plus JumpAccel1 scaled by facing x. For
			// example, at x velocity 2 facing +x with JumpAccel1 1, it adds 2.
			GetComponent<Rigidbody>().AddForce(new Vector3(rb.velocity.x/2+transform.GetComponent<PlayerManager>().JumpAccel1*transform.forward.x, transform.GetComponent<PlayerManager>().Jump1, 0),ForceMode.VelocityChange);
		}
	}
}
