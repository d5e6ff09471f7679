/*
 * Clears the Jump2 bool after 0.4 seconds of state updates with it set, then rearms the timer for
 * the next jump.
 */
using UnityEngine;

public class Jump2Animation : StateMachineBehaviour {


	private float limit = 0.4f;

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (animator.GetBool ("Jump2")) {
			if (limit > 0f) {
				limit -= Time.deltaTime;
			} else {
				animator.SetBool ("Jump2", false);			
				limit = 0.4f;
			}
		}
	}
}
