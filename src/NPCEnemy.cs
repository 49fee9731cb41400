using UnityEngine;

public class NPCEnemy : NPC 
{
	protected EventHandler eventHandler;

	protected NPCHealth npcHealth;

	private float casualMoveSpeed;
	private float chaseMoveSpeed;
	private float turnSpeed;

	private float verticalSinFactor;

	private Vector3 turnAngle;

	private int attackDamage;
	protected float attackDuration;
	protected float attackTimeStamp;

	// Overriden methods
	public virtual void getHit(int damage) {}

	/// <summary>
	/// Sets the AI parameters like move speed, chase speed etc
	/// </summary>
	/// <param name="casualSpeed">Casual speed.</param>
	/// <param name="chaseSpeed">Chase speed.</param>
	public void setParameters(float casualSpeed, float chaseSpeed)
	{
		casualMoveSpeed = casualSpeed;
		chaseMoveSpeed = chaseSpeed;
		turnSpeed = 1.0f;

		// After normalizing, the turn works out to about 1 degree per second about the Y axis,
		// since it is scaled by deltaTime.
		turnAngle.Set(0.0f, 10.0f, 0.0f);
	}

	/// <summary>
	/// Instantiates the component variables for this instance.
	/// </summary>
	/// <param name="health">Health.</param>
	public void setComponents(int health)
	{
		// Throws if no object is tagged "Hud" or it has no EventHandler.
		eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();	
		
		npcHealth = new NPCHealth(health);
	}

	/// <summary>
	/// Sets the attack attributes like attack damage inflicted on the player and the attack cool-down time.
	/// </summary>
	/// <param name="attackDamage">Attack damage.</param>
	/// <param name="attackInterval">Attack interval.</param>
	public void setAttackAttributes(int attackDamage, float attackInterval)
	{
		this. attackDamage = attackDamage;
		this.attackDuration = attackInterval;
		// Starts the cool-down clock at the moment these attributes are set.
		attackTimeStamp = Time.time;
	}

	/// <summary>
	/// Makes the NPC to chase the player. Sets the animation to locomotion.
	/// </summary>
	public void chasePlayer()
    {
		// Dead NPCs stop moving. npcHealth must already be set through setComponents.
		if(!npcHealth.getDeathStatus())
		{
			if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
			{
				NPCAnim.locomotionAnimation();
			}
			UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
			NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * chaseMoveSpeed);
		}
    }

	/// <summary>
	/// Navigate this NPC using this method.
	/// </summary>
	public override void navigate()
	{
		if(!npcHealth.getDeathStatus())
		{
			if(!NPCAnim.currentAnimationEquals("IsLocomotion"))
			{
				NPCAnim.locomotionAnimation();
			}
			NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
			NPCRigidbody.MoveRotation(NPCTransform.rotation * Quaternion.Euler(turnAngle.normalized * Time.deltaTime));
		}
	}
    
	/// <summary>
	/// A Sine function is used to sway the NPC back and forth within the sine curve
	/// </summary>
	public void verticalNavigation()
    {
        // Here chaseMoveSpeed acts as the peak speed and casualMoveSpeed as the frequency of the
        // vertical sway.
        NPCTransform.Translate(0.0f, chaseMoveSpeed * Mathf.Sin(Time.time * casualMoveSpeed) * Time.deltaTime, 0.0f);
    }

	/// <summary>
	/// Triggers the attack animation
	/// </summary>
	/// <param name="playerHitTrigger">Player hit trigger.</param>
    public void deliverAttack(int playerHitTrigger)
	{
		NPCAnim.attackAnimation();
	}
}
