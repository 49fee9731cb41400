// Stand-in for the on-screen joystick asset: a component whose stick position the host sets.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	/// <summary>The stick's offset from its centre, each axis in -1..1; set by the host as a touch would.</summary>
	public Vector2 position;
}
