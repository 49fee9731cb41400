/*
 * Sets ShoutNow on the parent's Animator when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ShoutingMan : MonoBehaviour
{

		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject.CompareTag ("Player")) {
						GetComponentInParent <Animator> ().SetBool ("ShoutNow", true);
				}
		}
}
