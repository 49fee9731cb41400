using UnityEngine;

public class Walk : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
		// Walking cancels running so the two states do not fight.
		animator.SetBool("Run",false);
		
		
	}
}
