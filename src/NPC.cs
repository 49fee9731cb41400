using UnityEngine;

/// <summary>
/// Base class for all NPCs
/// </summary>
public class NPC : MonoBehaviour
{
	/// <summary>
	/// These fields stay null until initializeComponents is called.
	/// </summary>
	protected GameObject NPCObject;
	protected Transform NPCTransform;
	protected Rigidbody NPCRigidbody;
	protected NPCAnimation NPCAnim;

	protected GameObject playerObject;
	protected Transform playerTransform;

	protected bool isActive;

	/// <summary>
	/// General method to control the movement of any NPC
	/// </summary>
	public virtual void navigate() {}

	/// <summary>
	/// Initializes all the required components of any NPC
	/// </summary>
	public void initializeComponents()
	{
		NPCObject = gameObject;
		NPCTransform = transform;
		NPCRigidbody = GetComponent<Rigidbody>();
		NPCAnim = new NPCAnimation(GetComponent<Animator>());

		// Every NPC starts inactive until setActiveStatus(true) is called.
		isActive = false;
	}

	/// <summary>
	/// Gets the player reference
	/// </summary>
    public void getPlayer()
    {
		// Throws if no object is tagged "Player", and playerTransform is null until this is
		// called.
		playerObject = GameObject.FindWithTag("Player");
        playerTransform = playerObject.transform;
    }

	/// <summary>
	/// Returns the NPC animation handler
	/// </summary>
	/// <returns>The NP animation reference.</returns>
	public NPCAnimation getNPCAnimation()
	{
		return NPCAnim;
	}

	/// <summary>
	/// Sets the status of an NPC
	/// </summary>
	/// <param name="toggle">If set to <c>true</c> toggle.</param>
	public void setActiveStatus(bool toggle)
	{
		isActive = toggle;
	}
}
