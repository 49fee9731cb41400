/*
 * Wraps an Animator with parameter hashes computed once in the constructor, so callers can set
 * idle, locomotion, speed, run-attack and aggressive states by hash instead of by string.
 */
using UnityEngine;

public class PlayerAnimation
{

	private Animator playerAnim;

	public int idleBool;
	public int locomotionBool;
	public int speedFloat;

	public int runAttackTrigger;

	
	
	public int aggressiveBool;

	public PlayerAnimation( Animator animator  )
	{

		playerAnim = animator ;

		idleBool = Animator.StringToHash("Idle");
		locomotionBool = Animator.StringToHash("Locomotion");
		speedFloat = Animator.StringToHash("Speed");

		runAttackTrigger = Animator.StringToHash("RunAttack");

		// aggressiveBool hashes the IsLevelComplete parameter, so AggressiveAnimation sets
		// IsLevelComplete.
		aggressiveBool = Animator.StringToHash("IsLevelComplete");
		
	}
	
	
	public bool GetAnimation(int animationHash)
	{
		return playerAnim.GetBool(animationHash);
	}

	public float GetSpeed()
	{
		return playerAnim.GetFloat(speedFloat);
	}

	/// <summary>
	/// IdleAnimation and LocomotionAnimation flip the Idle/Locomotion pair; neither touches the
	/// IsLevelComplete bool that AggressiveAnimation sets.
	/// </summary>
	public void IdleAnimation()
	{
		playerAnim.SetBool(idleBool , true);
		playerAnim.SetBool(locomotionBool , false);
	}

	public void AggressiveAnimation()
	{
		playerAnim.SetBool(idleBool , false);
		playerAnim.SetBool(locomotionBool , false);
		playerAnim.SetBool( aggressiveBool , true);
	}

	public void LocomotionAnimation()
	{
		playerAnim.SetBool(idleBool , false);
		playerAnim.SetBool(locomotionBool , true);
	}

	public void SetSpeed(float speed)
	{
		playerAnim.SetFloat(speedFloat , speed);
	}

	public void RunAttackAnimation()
	{
		playerAnim.SetTrigger(runAttackTrigger);
	}
	
}
