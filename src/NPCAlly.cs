using UnityEngine;

public class NPCAlly : NPC 
{
	private float casualMoveSpeed;
	private float followMoveSpeed;
	private float escapeMoveSpeed;
	protected float turnSpeed;

	protected Vector3 turnAngle;

	private bool isAnimatorPresent;

	/// <summary>
	/// Sets the AI parameters like move speed, follow speed etc
	/// </summary>
	/// <param name="casualSpeed">Casual speed.</param>
	/// <param name="followSpeed">Follow speed.</param>
	/// <param name="escapeSpeed">Escape speed.</param>
	/// <param name="turnSpeed">Turn speed.</param>
	public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed)
	{
		casualMoveSpeed = casualSpeed;
		followMoveSpeed = followSpeed;
		escapeMoveSpeed = escapeSpeed;
		this.turnSpeed = turnSpeed;

		// Only the direction matters here, because the angle is normalized before use.
		turnAngle.Set(0.0f, 30.0f, 0.0f);
	}

	/// <summary>
	/// Navigate this NPC using this method.
	/// </summary>
	public override void navigate()
	{
		// The animation flag is set only when an animator was enabled through useAnimator.
		if(isAnimatorPresent && !NPCAnim.currentAnimationEquals("IsLocomotion"))
		{
			NPCAnim.locomotionAnimation();
		}

		NPCRigidbody.MovePosition(NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
		// The turn is not scaled by deltaTime, so the amount turned per call is fixed at turnSpeed
		// degrees about the Y axis.
		NPCRigidbody.MoveRotation(NPCRigidbody.rotation * Quaternion.Euler(turnAngle.normalized * turnSpeed));
	}

	/// <summary>
	/// Make the NPC to go away from its current position.
	/// </summary>
	public void goAway()
	{
		if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
		{
			NPCAnim.locomotionAnimation();
		}
		
		// Unlike navigate, this always touches the animator, whatever useAnimator was set to.
		NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
	}

	/// <summary>
	/// Make the NPC to follow the player. Used only when the player is walking towards a challegne NPC.
	/// </summary>
	public void followPlayer()
	{
		if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
		{
			NPCAnim.locomotionAnimation();
		}

		UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
		NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
	}

	/// <summary>
	/// Enables the animator.
	/// </summary>
	/// <param name="toggle">If set to <c>true</c> toggle.</param>
	public void useAnimator(bool toggle)
	{
		isAnimatorPresent = toggle;
	}
}
