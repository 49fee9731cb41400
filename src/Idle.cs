using UnityEngine;

public class Idle : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		// Entering Idle ends any pending attack request.
		animator.SetBool("Attack",false);
	}
	
	
}
