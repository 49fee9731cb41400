using UnityEngine;

/// <summary>
/// Controls any NPC animations.
/// </summary>
public class NPCAnimation 
{
	private Animator NPCAnim;

	public NPCAnimation(Animator animator)
	{
		NPCAnim = animator;
	}

	/// <summary>
	/// Turns animation on by enabling the Animator component.
	/// </summary>
	public void turnOnAnimator()
	{
		NPCAnim.enabled = true;
	}

	/// <summary>
	/// Turns the animation off by disabling the Animator component.
	/// </summary>
	public void turnOffAnimator()
	{
		NPCAnim.enabled = false;
	}

	/// <summary>
	/// Determines whether the current animation boolean should be set to true or false.
	/// </summary>
	/// <returns><c>true</c> if this instance is equal to the current animation state; otherwise, <c>false</c>.</returns>
	/// <param name="animationState">Animation state.</param>
	public bool currentAnimationEquals(string animationState)
	{
		// Reads a bool parameter of the animator, not the state that is actually playing.
		return NPCAnim.GetBool(animationState);
	}

	/// <summary>
	/// Returns the current value of an animation blend parameter.
	/// </summary>
	/// <returns>The value of the given blend parameter.</returns>
	/// <param name="animationState">Animation state.</param>
	public float currentAnimationBlendEquals(string animationState)
	{
		return NPCAnim.GetFloat(animationState);
	}

	/// <summary>
	/// Sets the NPCs animation to idle.
	/// </summary>
	public void idleAnimation()
	{
		// Each state method clears the other flags so only one state bool is true at a time.
		// moveAnimation sets IsMove, which none of them clear.
		NPCAnim.SetBool("IsIdle", true);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsAttack", false);
	}

	/// <summary>
	/// Sets the NPCs animation to locomotion.
	/// </summary>
	public void locomotionAnimation()
	{
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", true);
		NPCAnim.SetBool("IsAttack", false);
	}

	/// <summary>
	/// Sets the NPCs animation to move.
	/// </summary>
	public void moveAnimation()
	{
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsMove", true);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	/// <summary>
	/// Sets the locomotion speed of the locomotion animation blend tree.
	/// </summary>
	/// <param name="speed">Speed.</param>
	public void setLocomotionSpeed(float speed)
	{
		NPCAnim.SetFloat("Speed", speed);
	}

	/// <summary>
	/// Sets the NPCs animation to attack.
	/// </summary>
	public void attackAnimation()
	{
		// IsAttack is fired here as a trigger but cleared as a bool elsewhere, so the animator
		// must define it in a way that works with both uses.
		NPCAnim.SetTrigger("IsAttack");
	}

	/// <summary>
	/// Sets the NPCs animation to death.
	/// </summary>
	public void deathAnimation()
	{
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsAttack", false);
		NPCAnim.SetBool("IsDeath", true);
	}

	/// <summary>
	/// Used to check if a specific animation is available on the animator for the given layer.
	/// </summary>
	/// <returns><c>true</c>, if a specific animation is available, <c>false</c> otherwise.</returns>
	/// <param name="layerName">Layer name.</param>
	/// <param name="animationName">Animation name.</param>
	private bool isAnimationAvailable(string layerName, string animationName)
	{
		return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
	}
}
