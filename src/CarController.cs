/*
 * Drives a wheeled vehicle around a closed loop of waypoints taken from the children of pathGroup.
 * On each physics step, GetSteer turns the front wheels toward the current waypoint and moves on
 * to the next one once it is within 2 units, wrapping to the first. Move then drives or brakes the
 * rear wheels against topSpeed. StopCar is public, so other components can force braking. Awake
 * fills the path array before the first FixedUpdate reads it.
 */
using UnityEngine;

// Movement AI Script without RAINAI
public class CarController : MonoBehaviour
{
    #region Forces
    public Vector3 centerOfMass;
    private Transform[] path;
    public Transform pathGroup;
    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;
    public int currentPathObj;
    public float currentSpeed;
    public bool StopCar;
    #endregion

    #region Internal Variables
    private Vector3 steerVector;
    private float newSteer;
    public float maxSteer = 80.0f;
    private float distFromPath = 20.0f;
    public float maxTorque = 500.0f;
    public float topSpeed = 100.0f;
    private float decellarationSpeed = 10.0f;
    #endregion

    #region Unity Functions
    void Awake()
    {
        GetComponent<Rigidbody>().centerOfMass = centerOfMass;
        GetPath();
    }
    void Start()
    {
        // Start replaces the inspector values before the first physics step, so the car actually
        // runs with 100 torque and a top speed of 50.
        maxTorque = 100;
        topSpeed = 50;
    }

    void OnEnable()
    {
    }
    #endregion

    #region Helper Functions
    void DecreaseTorque()
    {
        maxTorque = 500;
        topSpeed = 40;
    }

    // Store the path of the car
    void GetPath()
    {
        // Waypoint order is the child order under pathGroup.
        path = new Transform[pathGroup.childCount];
        for (int i = 0; i < path.Length; i++)
        {
            path[i] = pathGroup.GetChild(i);
        }
    }
    #endregion

    #region AI Movement Functions
    void FixedUpdate()
    {
        GetSteer();
        Move();
    }

    //Calculating Car Steering while cornering
    void GetSteer()
    {
        //Finding the vector when reaching the target way point
        steerVector = transform.InverseTransformPoint(new Vector3(path[currentPathObj].position.x, transform.position.y, path[currentPathObj].position.z));
        // The target is projected to the car's own height, so only the horizontal offset counts. x
        // divided by magnitude is the sine of the angle to the target, which keeps the steer
        // between -maxSteer and maxSteer. For example, a local target at (1, 0, 1) gives 0.707 ×
        // 80 ≈ 56.6 degrees.
        newSteer = maxSteer * (steerVector.x / steerVector.magnitude);
        wheelFL.steerAngle = newSteer;
        wheelFR.steerAngle = newSteer;

        //Setting the steering in between two consecutive way points
        if (steerVector.magnitude <= 2)
        {
            // The index wraps to 0 after the last waypoint, so the car laps the path without end.
            currentPathObj++;
            if (currentPathObj >= path.Length)
            {
                currentPathObj = 0;
            }
        }

    }

    void Move()
    {
        // Calculating car current speed
        currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
        // Speed comes only from the rear-left wheel. For example, radius 0.5 and 300 rpm give 6 ×
        // 0.5 × 300 × 60 / 1000 = 54, rounded to 54.
        currentSpeed = Mathf.Round(currentSpeed);

        //Checking if the car current speed is within Top Speed
        if (currentSpeed <= topSpeed && !StopCar)
        {
            //Defining motor torque in wheels
            wheelRL.motorTorque = maxTorque;
            wheelRR.motorTorque = maxTorque;


            wheelRL.brakeTorque = 0;
            wheelRR.brakeTorque = 0;
        }
        else
        {
            // Motor torque is zeroed along with braking, so the engine does not push against the
            // 1000 brake torque.
            wheelRL.motorTorque = 0;
            wheelRR.motorTorque = 0;

            wheelRL.brakeTorque = 1000;
            wheelRR.brakeTorque = 1000;
        }
    }
    #endregion    

    #region Player Collision Function
    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {
            // Only Player-tagged collisions vibrate the device.
            Handheld.Vibrate();        //Vibrating device on collision
        }
    }
    #endregion
}
