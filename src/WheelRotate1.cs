/*
 * Spins a wheel mesh to match its WheelCollider's rpm. For FW-tagged front wheels it also yaws the
 * mesh to the collider's steer angle.
 */
using UnityEngine;

public class WheelRotate1 : MonoBehaviour
{
    public WheelCollider wheel;
    private bool CheckIfFront;
    void Start()
    {
        if (CompareTag("FW"))
            CheckIfFront = true;
    }
    void Update()
    {
        // Degrees per frame are rpm / 60 × 360 × deltaTime. For example, 120 rpm over 0.02 seconds
        // gives 2 × 360 × 0.02 = 14.4 degrees.
        transform.Rotate((wheel.rpm / 60) * 360 * Time.deltaTime, 0, 0);
        if (CheckIfFront)
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, wheel.steerAngle - transform.localEulerAngles.z, transform.localEulerAngles.z);
    }
}
