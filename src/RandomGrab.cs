using UnityEngine;

/// <summary>
/// Left empty; attaching it adds no behaviour to the state.
/// </summary>
public class RandomGrab : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
		
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
	}
}
