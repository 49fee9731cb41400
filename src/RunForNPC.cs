using UnityEngine;

public class RunForNPC : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
		// Running cancels walking so the two states do not fight.
		animator.SetBool("Walk",false);
		
		
	}
}
