/*
 * Clears the animator's "ClimbJump" flag after it has stayed set for 0.5 s of this state's
 * updates, then resets the countdown.
 */
using UnityEngine;

public class ClimbJumpAnimation : StateMachineBehaviour {

	float limit = 0.5f;

	public override void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (animator.GetBool("ClimbJump")) {
			if (limit > 0)
				limit -= Time.deltaTime;
			else
			{
				animator.SetBool("ClimbJump", false);
				limit = 0.5f;
			}
		}
	
	}
}
