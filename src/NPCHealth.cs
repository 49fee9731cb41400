using UnityEngine;

public class NPCHealth 
{
	private int totalHealth;
	private int currentHealth;

	private bool isDead;
	
	public NPCHealth(int totalHealth)
	{
		this.totalHealth = totalHealth;
		currentHealth = totalHealth;

		isDead = false;
	}

	/// <summary>
	/// Returns the total health.
	/// </summary>
	/// <returns>The total health.</returns>
	public int getTotalHealth()
	{
		return totalHealth;
	}

	/// <summary>
	/// Returns the current health.
	/// </summary>
	/// <returns>The current health.</returns>
	public int getCurrentHealth()
	{
		return currentHealth;
	}

	/// <summary>
	/// Sets the current health.
	/// </summary>
	/// <param name="health">Health.</param>
	public void setCurrentHealth(int health)
	{
		currentHealth = health;
	}

	/// <summary>
	/// Reduces the health by a specified amount.
	/// </summary>
	/// <param name="healthDecrement">Health decrement.</param>
	public void reduceHealth(int healthDecrement)
	{
		// Health is not clamped, so it can go below zero. A negative decrement heals.
		currentHealth = currentHealth - healthDecrement;
		// Death is checked only here. setCurrentHealth does not update isDead.
		isDead = checkDeathStatus();
	}

	/// <summary>
	/// Returns the death status of an NPC.
	/// </summary>
	/// <returns>If set to <c>true</c> this NPC is dead; otherwise, <c>false</c>.</returns>
	public bool getDeathStatus()
	{
		return isDead;
	}

	/// <summary>
	/// Checks whether the NPC is dead or not.
	/// </summary>
	/// <returns>Returns true is health is 0 or less, else false</returns>
	private bool checkDeathStatus()
	{
		if(currentHealth <= 0)
		{
			return true;
		}
		
		return false;
	}
}
