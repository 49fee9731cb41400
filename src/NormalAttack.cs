using UnityEngine;

/// <summary>
/// Enter does nothing; only exit matters here.
/// </summary>
public class NormalAttack : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
		
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		// Cleared on exit so the attack can be requested again.
		animator.SetBool("NormalAttack",false);
	}
}
