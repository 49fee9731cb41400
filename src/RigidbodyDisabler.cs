using UnityEngine;

/// <summary>
/// Has no behaviour; the collision callback does nothing.
/// </summary>
public class RigidbodyDisabler : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnCollisionEnter (Collision collide)
		{
		}
}
