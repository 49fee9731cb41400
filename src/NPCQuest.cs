using UnityEngine;
using System;

/// <summary>
/// An NPC used to give quests and start cinematics for game progression.
/// </summary>
public class NPCQuest : NPC 
{
	private Vector3 rotationAngle;

	private float casualMoveSpeed;

    protected bool isMove;

	/// <summary>
	/// Sets the parameters of this NPC
	/// </summary>
	/// <param name="moveSpeed">Move speed.</param>
	/// <param name="walkInterval">Walk interval.</param>
	public void setParameters(float moveSpeed, float walkInterval)
	{
		casualMoveSpeed = moveSpeed;

		rotationAngle.Set(0.0f, 0.5f, 0.0f);

		// Switches between walking and standing every walkInterval seconds. The first switch makes
		// the NPC stop.
		InvokeRepeating("changeMoveStatus", walkInterval, walkInterval);

		isMove = true;
	}

	/// <summary>
	/// Navigate this NPC using this method.
	/// </summary>
	public override void navigate()
	{
		if (isMove)
		{
			if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
			{
				NPCAnim.locomotionAnimation();
			}
			NPCTransform.Translate(0.0f, 0.0f, casualMoveSpeed * Time.deltaTime);
		}
		else
		{
			if(!NPCAnim.currentAnimationEquals("IsIdle"))
			{
				NPCAnim.idleAnimation();
			}
		}
	}

	// Overriden methods
	public virtual void giveChallenge(int areaID) {}
	public virtual void acceptChallenge(string obj) {}

	/// <summary>
	/// Triggered by giveChallenge() method to stop or start the cinematic NPC. If the NPC stops, a stop signal is sent to the player.
	/// </summary>
	public void changeMoveStatus()
	{
		isMove = !isMove;

		if(isMove.Equals(true))
		{
			// Turns 0.5 of a full turn, which is 180 degrees in iTween's RotateBy amounts, over
			// one second each time walking resumes.
			iTween.RotateBy(NPCObject, rotationAngle, 1.0f);
		}
	}
}
