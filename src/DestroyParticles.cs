/*
 * Destroys its GameObject once the attached ParticleSystem reports that it is no longer alive.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour 
{
	private void LateUpdate()
	{		
		if(!GetComponent<ParticleSystem>().IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
