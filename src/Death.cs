using UnityEngine;

public class Death : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		// Clears the flag on entry so Death plays once instead of retriggering.
		animator.SetBool("Death",false);
	}
	

}
