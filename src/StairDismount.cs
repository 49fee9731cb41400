/*
 * Sets the ragdolled flag on the same object's RagdollHelper when RagdolOn is called.
 */
using UnityEngine;

public class StairDismount : MonoBehaviour
{
	float impactEndTime;
	Rigidbody impactTarget;
	Vector3 impact;
	
	void Start ()
	{
	
	}

	void OnTriggerExit(Collider collider) 
	{
	}
	
	public void RagdolOn()
	{
		RagdollHelper ragdollHelper = GetComponent<RagdollHelper>();
		ragdollHelper.ragdolled = true;
	}
}
