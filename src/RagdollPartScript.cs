/*
 * Links one ragdoll part to its StairDismount component through a public field.
 */
using UnityEngine;

public class RagdollPartScript : MonoBehaviour
{
	public StairDismount mainScript;

}
