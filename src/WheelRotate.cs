/*
 * Spins this wheel 100 degrees about x every frame. In scene index 2, it reads the parent CarMove
 * and stops spinning once StopCar is set.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour
{
	Rigidbody rig;
	CarMove move;

	void Start ()
	{
		rig = GetComponentInParent<Rigidbody> ();

		if (Application.loadedLevel == 2) {
			move = GetComponentInParent<CarMove> ();
		}
	}

	void Update ()
	{
		if (move) {
			if (!move.StopCar) {
				transform.Rotate (100, 0, 0);
			}
		} else {
			transform.Rotate (100, 0, 0);
		}

	}
}
