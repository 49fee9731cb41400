/*
 * Holds a fence shard in place until the player first hits it. It then frees the Rigidbody
 * constraints and pushes the shard with 500 times the player's velocity plus 500 along its own up
 * axis; isBroken makes this happen only once.
 */
using UnityEngine;

public class FenceShardController : MonoBehaviour 
{
	private const float flyingForce = 500f;
	
	private Transform shard;
	private Rigidbody shardRB;
	private bool isBroken;

	private void Awake()
	{
		shard = transform;
		shardRB = GetComponent<Rigidbody>();
		isBroken = false;
	}

	private void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("Player") && !isBroken)
		{
			isBroken = true;

			shardRB.constraints = RigidbodyConstraints.None;

			shardRB.AddForce(other.gameObject.GetComponent<Rigidbody>().velocity*flyingForce + shard.up * flyingForce);
		}
	}
}
