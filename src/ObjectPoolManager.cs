using UnityEngine;

// Takes back dead civilians. Nothing spawns from a pool and a dead civilian keeps its ragdoll
// state, so it is removed rather than kept for reuse.
public class ObjectPoolManager : MonoBehaviour
{
	public void DestroyCivilian(GameObject civilian)
	{
		Destroy(civilian);
	}
}
