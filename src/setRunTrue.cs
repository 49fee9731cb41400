using UnityEngine;

public class setRunTrue : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		
		
		
		// Entering run clears bites, walk, swim and hit so none of them can pull the state back.
		animator.SetBool("BiteLow",false);
		animator.SetBool("BiteHigh",false);
		animator.SetBool("Walk",false);
		animator.SetBool("Swim",false);
		animator.SetBool("GetHit",false);
		
	}
}
