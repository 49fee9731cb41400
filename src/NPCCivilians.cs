/*
 * Drives a civilian in one of three roles chosen by public flags. An idle civilian just idles and
 * disables itself. A dodgeable one walks the wayPoints children and, once the player is within 40
 * units, flees to the nearest destination point. A rider walks the wayPoints and jumps once when
 * the player is close and in front. Reaching the last waypoint counts as an escape in LevelManager
 * and can fail a kill-based level, while collisions with the player or an NPCBull kill the
 * civilian through DeathCivilian. Fence and bull jumps set flags that pause navigation until timed
 * Invoke callbacks clear them, and several int fields act as one-shot latches.
 */
using UnityEngine;
using RAIN;

public class NPCCivilians : MonoBehaviour {
    /// <summary>
    /// Shared slot naming the civilian the player is currently inside; set on trigger entry,
    /// cleared on exit and on death.
    /// </summary>
    public static GameObject currentCivilian;

	private GameObject NPCObject;
	private Transform NPCTransform;
	private Rigidbody NPCRigidBody;
	private Animator NPCAnimator;

	private bool isHit;
	/// <summary>
	/// True during a bull jump; pauses rider walking until EndBullJump.
	/// </summary>
	private bool isJump;
	/// <summary>
	/// True for one second after a fence jump; pauses waypoint walking for both moving roles.
	/// </summary>
	private bool isFence;
	private Vector3 directionToTarget;
	private float angle;
	private int killChance;
	private GameObject fenceObject;
    private int idleBool;
    private int deathBool;
    private int locomotionBool;
    private int jumpBool;
	private int wallJumpBool;
    public Transform wayPoints;
    private Transform[] wayPointsArray;
    public Transform destinationPoints;
    private Transform[] destinationPointArray;
    private int wayPointIndex;
    private float turnSpeed;
    private float moveSpeed;
    private bool isNavigate;
    private Transform tempTransform;
    private Transform minimumTransform;
    /// <summary>
    /// Fleeing latch: the block that starts fleeing runs once, after which the value is 2;
    /// setValues reads it to resume fleeing after a fence jump.
    /// </summary>
    private int oneTimeEnterNavigate;
    /// <summary>
    /// Fence latch: blocks a second fence jump until setValues resets it.
    /// </summary>
    private int oneTimeFence;
    private int shortestIndex;
	private GameObject playerObject;
    private Transform playerTransform;
    private int destinationIndex;
    /// <summary>
    /// Rider latch, so the bull jump happens once.
    /// </summary>
    private int oneTime;
    private ConstantForce gravityForce;

    public bool isDodgeable;
    public bool isIdle;
    private bool isDeath;
    public bool isDieable;
    public bool isRider;
    private float shortestDistance;
    private float newDistance;
    private int nearestIndex;
    /// <summary>
    /// Whether the last killing collision was with the player; only such kills count toward the
    /// level.
    /// </summary>
    private bool shouldRegisterHit;

    void Awake()
    {
        NPCObject = gameObject;
		NPCTransform = transform;
		NPCRigidBody = GetComponent<Rigidbody>();
		NPCAnimator = GetComponent<Animator>();

        idleBool = Animator.StringToHash("IsIdle");
        deathBool = Animator.StringToHash("IsDead");
        locomotionBool = Animator.StringToHash("IsLocomotion");
        jumpBool = Animator.StringToHash("IsJump");
		wallJumpBool = Animator.StringToHash ("IsWallJump");

		isHit = false;
		wayPointIndex = 0;
		isFence = false;
		isJump = false;
		killChance = 0;
        oneTime = 0;

        oneTimeFence = 0;
        isDeath = false;
        isNavigate = false;
        oneTimeEnterNavigate = 0;
		
        gravityForce = GetComponent<ConstantForce>();
    }

    void Start()
    {
        playerObject = GameObject.FindWithTag("Player");
        playerTransform = playerObject.transform;

        fenceObject = GameObject.FindWithTag("Fence");
        moveSpeed= 20;
        
            // Idle civilians build no arrays, so the navigation methods must never run for them.
            if (!isIdle)
            {
                // initialize array for destination and waypoints
                wayPointsArray = new Transform[wayPoints.childCount];
                for (int i = 0; i < wayPoints.childCount; i++)
                {
                    wayPointsArray[i] = wayPoints.GetChild(i);
                }

                destinationPointArray = new Transform[destinationPoints.childCount];
                for (int i = 0; i < destinationPoints.childCount; i++)
                {
                    destinationPointArray[i] = destinationPoints.GetChild(i);
                }
            }
    }

    void FixedUpdate()
    {
        if (isDodgeable && !isFence && !isHit && !isDeath)
        {
            // NPC should observe the player and
            // navigate in waypoint, unless it is triggered to turn to destination
            NavigateThroughWayPoints();
        }

        //if this civilian is idle, no observation, no navigation will be done
        if (isIdle && !isDeath)
        {
            // Idle civilians stop here for good; disabling the component ends FixedUpdate.
            IdleAnimation();
            enabled = false;
        }
        
        // if this civilian is a rider
        if (isRider && !isFence && !isJump && !isDeath)
        {
            // NPC should observe the player and
            // navigate in waypoint, unless it is triggered to turn to destination
            NavigateThroughWayPoints();
        }



        // Rider trigger: player within 70 units and inside a 60-degree cone ahead of the rider's
        // facing.
        if (isRider && Vector3.Distance(NPCTransform.position, playerTransform.position) < 70f && !isDeath)
        {
            directionToTarget = playerTransform.position - NPCTransform.position;
            angle = Vector3.Angle(directionToTarget, NPCTransform.forward);

            if (angle < 60.0f)
            {
                if (oneTime == 0)
                {
                    EscapeAndJump();
                    oneTime++;
                }
            }
        }


        // handle the tracking of ddodgeable civilian if and when player near
        if (isDodgeable && Vector3.Distance(NPCTransform.position, playerTransform.position) < 40f && !isDeath)
        {
            // Clearing isDodgeable stops both this block and waypoint walking from the next step;
            // the nearest destination is chosen once and fleeing starts.
            if (oneTimeEnterNavigate < 2)
            {
                isDodgeable = false;
                shortestIndex = ShortestDestination();
                isNavigate = true;
                oneTimeEnterNavigate++;
            }
            oneTimeEnterNavigate++;
        }

        if (isNavigate)
        {
            // Runs every physics step until navigateThroughDestinationPoint reaches the target or
            // a fence jump clears isNavigate.
            navigateThroughDestinationPoint(shortestIndex);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (isDeath)
        {
            return;
        }
        
        // Once per latch reset; setValues clears the latch a second later.
        if (collider.CompareTag("Fence") && oneTimeFence == 0)
        {
            JumpOnFence();
            oneTimeFence++;
        }

        if (collider.gameObject.Equals(playerObject))
        {
            currentCivilian = this.gameObject;
        }
	}

    /// <summary>
    /// Unlike entry, exit has no death check, so the shared slot is also cleared for a dead
    /// civilian.
    /// </summary>
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.Equals(playerObject))
        {
            currentCivilian = null;
        }
    }

    /// <summary>
    /// Measured from where the bystander stands now; the first point is the default.
    /// </summary>
    int ShortestDestination()
    {
        shortestDistance = Vector3.Distance(NPCTransform.position, destinationPointArray[0].position);
        // Example: distances 8, 5 and 9 leave index 1 with distance 5.
        for (int i = 0; i < destinationPoints.childCount; i++)
        {
            newDistance = Vector3.Distance(NPCTransform.position, destinationPointArray[i].position);
            if (newDistance < shortestDistance)
            {
                shortestDistance = newDistance;
                nearestIndex = i;
            }
        }
        return nearestIndex;
    }

    void navigateThroughDestinationPoint(int index)
    {
        NPCTransform.LookAt(destinationPointArray[index].transform);
        // Keeps only the yaw from LookAt, so the civilian stays upright while turning.
        NPCTransform.eulerAngles = new Vector3(0, NPCTransform.eulerAngles.y, 0);
        NPCRigidBody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * moveSpeed);
        // Within 3 units all moving roles are cleared, so neither navigation path runs again and
        // the civilian idles.
        if (Vector3.Distance(NPCTransform.position,destinationPointArray[index].transform.position) < 3f)
        {
            isNavigate = false;
            isDodgeable = false;
            isRider = false;
            IdleAnimation();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.Equals(playerObject))
        {
            // Every child collider stops colliding with the player's box collider so the body is
            // not struck again.
            Collider[] ragdollCollider = GetComponentsInChildren<Collider>();

            for (int i = 0; i < ragdollCollider.Length; i++)
            {
                Physics.IgnoreCollision(ragdollCollider[i], playerObject.GetComponent<BoxCollider>());
            }

            RegisterHitter(true);
            DeathCivilian();
            NPCRigidBody.AddForce(playerTransform.forward * 10 + playerTransform.up * 10, ForceMode.Impulse);
        }
        else if (collision.gameObject.CompareTag("NPCBull"))
        {
            RegisterHitter(false);
            DeathCivilian();
            // A bull kill dies the same way but is recorded as not the player's, so it does not
            // count toward the level.
            NPCRigidBody.AddForce(collision.transform.forward * 10 + collision.transform.up * 10, ForceMode.Impulse);
        }
    }

    public void DeathCivilian()
    {
        // Makes repeated calls no-ops; isDeath is set only at the end of this method.
        if (isDeath)
        {
            return;
        }

        DeathAnimation();
        // A jump's pending reset must not bring the body back to walking.
        CancelInvoke();

        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.1741f, 0.2296f, 0.973f);
        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.0002f, 0.1315f, 0.028f);
        gravityForce.force = Vector3.up * -10;
        // The object is removed 5 seconds later.
        Destroy(this.gameObject, 5.0f);

        // Only kill-based and mixed levels count civilian kills, and only those the player caused;
        // a completing kill runs the current level's cinematic with this body as camera target.
        if (LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED) || LevelManager.levelType.Equals(LevelManager.LevelType.MIXED))
        {
            if (GetHitter().Equals(true))
            {
                LevelManager.killCount.civilianKillCount += 1;

                if (LevelManager.CheckKills())
                {
                    SmoothFollow.cinematicTarget = this.gameObject;

                    GameObject levels = GameObject.FindWithTag("Levels");
                    CinematicStarter cinematicStarter = levels.transform.GetChild(UserPrefs.currentLevel).GetComponent<CinematicStarter>();
                    cinematicStarter.LevelEndCinematic();

                    GameObject gameLogic = GameObject.FindWithTag("Manager");
                    gameLogic.GetComponent<GameOverManager>().LevelComplete();
                }
            }
        }

        isDeath = true;
        currentCivilian = null;
    }

    void RegisterHitter(bool hitByPlayer)
    {
        shouldRegisterHit = hitByPlayer;
    }

    bool GetHitter()
    {
        return shouldRegisterHit;
    }

    void ResetNPC()
    {
        // Clears the pause flag that matches each role.
        if (isDodgeable)
        {
            isHit = false;
        }

        if (isRider)
        {
            isJump = false;
        }
    }

    void CiviliansDeath()
    {
        NPCObject.GetComponent<StairDismount>().RagdolOn();
    }

    void EscapeAndJump()
    {
        JumpOnBull();
    }

    void NavigateThroughWayPoints()
    {
        // Set every call, even at the end, where IdleAnimation then overrides it.
        LocomotionAnimation();
        // Move until we reach the end of our wayPoints
        if (wayPoints.childCount != wayPointIndex)
        {
            NPCTransform.LookAt(wayPointsArray[wayPointIndex].transform);
            NPCTransform.eulerAngles = new Vector3(
                                                    0,
                                                    NPCTransform.eulerAngles.y,
                                                    0
                                                   );
            NPCRigidBody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * moveSpeed);
        }

        // At the end both role flags are cleared, so this method is no longer called and each
        // civilian counts as escaped once.
        if (wayPoints.childCount == wayPointIndex)
        {
            isDodgeable = false;
            isRider = false;
            IdleAnimation();
            LevelManager.totalEscaped += 1;

            // Fails a kill-based level once escapes reach the per-level limit indexed by
            // UserPrefs.currentLevel; with a limit of 3, the third escape fails it.
            if (LevelManager.totalEscaped >= Constants.TOTAL_ALLOWABLE_ESCAPEES[UserPrefs.currentLevel] && LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED))
            {
                GameObject gameOver = GameObject.FindWithTag("Manager");
                gameOver.GetComponent<GameOverManager>().LevelFail();
            }
        }

        // The index check comes first, so the array is never read past its end.
        if (wayPointIndex != wayPoints.childCount && Vector3.Distance(NPCTransform.position, wayPointsArray[wayPointIndex].transform.position) < 3f)
        {
            wayPointIndex += 1;
        }
    }

    void JumpOnFence()
    {
        isFence = true;
        // isFence pauses waypoint walking and clearing isNavigate pauses fleeing; ignoring the
        // fence's collider lets the up-8, forward-15 impulse carry the civilian over. setValues is
        // invoked by name after 1 second.
        isNavigate = false;
        JumpOnWallAnimation();
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), fenceObject.GetComponent<MeshCollider>());

        NPCRigidBody.AddForce(
                               NPCTransform.up * 8 + NPCTransform.forward * 15,
                               ForceMode.Impulse
                             );

        Invoke("setValues", 1.0f);
    }
    void setValues()
    {
        isFence = false;
        // A bystander that was fleeing runs on to its safe point.
        isNavigate = oneTimeEnterNavigate > 0;
        oneTimeFence = 0;
        LocomotionAnimation();
    }

    void JumpOnBull()
    {
        // isJump pauses rider walking until EndBullJump, invoked by name 1.6 seconds later.
        isJump = true;
        JumpAnimation();

        NPCRigidBody.AddForce(
                               NPCTransform.forward * 8,
                               ForceMode.Impulse
                             );

        Invoke("EndBullJump", 1.6f);
    }

    void EndBullJump()
    {
        isJump = false;
        // Heavier pull after the bull jump than the -10 used on death.
        gravityForce.force = Vector3.up * -100;
        LocomotionAnimation();
    }

    public void CivilianColliderChange()
    {
        // These four public methods come in pairs: the Change and BullJump variants shrink and
        // raise the box collider, and the two Reset variants restore its size and centre with
        // gravity -55 or -100. Only CivilianColliderChange sets an upward force of 1, and only
        // CivilianBullJump adds an impulse.
        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
        NPCRigidBody.GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.63f, 0.041f);
        gravityForce.force = Vector3.up * 1;
    }

    
    public void CivilianColliderReset()
    {
        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.2036f, 0.6982f, 0.14f);
        NPCRigidBody.GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.3668f, 0.041f);
        gravityForce.force = Vector3.up * -55;
    }

    public void CivilianBullJump()
    {
        NPCRigidBody.AddForce(NPCTransform.up * 20 + NPCTransform.forward * 20, ForceMode.Impulse);
        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
        NPCRigidBody.GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.63f, 0.041f);
    }

    public void CivilianBullJReset()
    {
        NPCRigidBody.GetComponent<BoxCollider>().size = new Vector3(0.2036f, 0.6982f, 0.14f);
        NPCRigidBody.GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.3668f, 0.041f);
        gravityForce.force = Vector3.up * -100;
    }

    void IdleAnimation()
    {
        // Each of these five helpers sets exactly one of the five bools true.
        NPCAnimator.SetBool(idleBool, true);
        NPCAnimator.SetBool(jumpBool, false);
        NPCAnimator.SetBool(locomotionBool, false);
        NPCAnimator.SetBool(deathBool, false);
		NPCAnimator.SetBool (wallJumpBool, false);
    }

    void JumpAnimation()
    {
        NPCAnimator.SetBool(idleBool, false);
        NPCAnimator.SetBool(locomotionBool, false);
        NPCAnimator.SetBool(jumpBool, true);
        NPCAnimator.SetBool(deathBool, false);
		NPCAnimator.SetBool (wallJumpBool, false);
    }

	void JumpOnWallAnimation()
	{
		NPCAnimator.SetBool(idleBool, false);
		NPCAnimator.SetBool (wallJumpBool, true);
		NPCAnimator.SetBool(locomotionBool, false);
		NPCAnimator.SetBool(jumpBool, false);
		NPCAnimator.SetBool(deathBool, false);
	}

    void LocomotionAnimation()
    {
        NPCAnimator.SetBool(idleBool, false);
        NPCAnimator.SetBool(jumpBool, false);
        NPCAnimator.SetBool(locomotionBool, true);
        NPCAnimator.SetBool(deathBool, false);
		NPCAnimator.SetBool (wallJumpBool, false);
    }

    void DeathAnimation()
    {
        NPCAnimator.SetBool(idleBool, false);
        NPCAnimator.SetBool(jumpBool, false);
        NPCAnimator.SetBool(locomotionBool, false);
        NPCAnimator.SetBool(deathBool, true);
		NPCAnimator.SetBool (wallJumpBool, false);
    }
}
