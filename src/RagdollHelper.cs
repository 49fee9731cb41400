using UnityEngine;

// Switches a character between animation and ragdoll: ragdolled hands its bodies to physics and
// stops the Animator; clearing it gives control back to the Animator.
public class RagdollHelper : MonoBehaviour
{
	private bool isRagdolled;

	public bool ragdolled
	{
		get { return isRagdolled; }
		set
		{
			isRagdolled = value;
			// The bones' bodies; the object's own body stays as its movement script set it.
			foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
			{
				if (body.gameObject != gameObject)
				{
					body.isKinematic = !value;
				}
			}
			Animator anim = GetComponent<Animator>();
			if (anim != null)
			{
				anim.enabled = !value;
			}
		}
	}
}
