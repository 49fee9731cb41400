/*
 * Runs one civilian NPC through its whole life. In FixedUpdate it walks the child route of
 * wayPoints. On some levels it flees to the nearest destination point once the player is within 40
 * units, and a rider jumps onto the bull once. Fence triggers start a wall jump. Coroutines copy
 * the Animator's PosY or PosYBull curve into the transform for a fixed time. Invoke callbacks
 * (setValues, EndBullJump, HardCodeIdle, RecycleCivilian) end each timed state. A hit from the
 * player or the bull calls DeathCivilian, which ragdolls the body, cancels pending callbacks and
 * updates the LevelManager statics that decide level success or failure.
 */
using UnityEngine;
using System.Collections;

public class NPCCiviliansOriginal : MonoBehaviour
{
	float posYFloat;
	/// <summary>
	/// Duration in seconds of the fence-jump and ragdoll position coroutines, set to 1.033 in
	/// Awake.
	/// </summary>
	float timerLimit;

	float posYFloatForBull;
	/// <summary>
	/// Duration in seconds of the two bull-jump coroutines, set to 2.3 in Awake.
	/// </summary>
	float timerLimitForBull;
	/// <summary>
	/// Shared by every civilian: set when the player enters this civilian's trigger, and cleared on
	/// exit or death, whichever civilian set it last.
	/// </summary>
	public static GameObject currentCivilian;

	GameObject NPCObject;
	Transform NPCTransform;
	Rigidbody NPCRigidBody;
	Animator NPCAnimator;
	bool isHit;
	bool isJump;
	bool isFence;
	Vector3 directionToTarget;
	float angle;
	int killChance;
	GameObject fenceObject;
	int idleBool;
	int deathBool;
	int locomotionBool;
	int jumpBool;
	int wallJumpBool; // for trigger wnly


	/// <summary>
	/// Parent whose children, in child order, form the walking route; it must be assigned when
	/// isIdle is false at Start.
	/// </summary>
	public Transform wayPoints;
	Transform[] wayPointsArray;

	/// <summary>
	/// Parent whose children are the flee targets; ShortestDestination picks the nearest one.
	/// </summary>
	public Transform destinationPoints;
	Transform[] destinationPointArray;
	int wayPointIndex;
	float turnSpeed;
	float moveSpeed;
	bool isNavigate;
	Transform tempTransform;
	Transform minimumTransform;
	/// <summary>
	/// Goes from 0 to 2 on the first in-range frame, because both increments in FixedUpdate run;
	/// setValues reads any value above zero as "was fleeing".
	/// </summary>
	int oneTimeEnterNavigate;
	/// <summary>
	/// Blocks repeat fence triggers until setValues puts it back to 0.
	/// </summary>
	int oneTimeFence;
	int shortestIndex;

	GameObject playerObject;
	Transform playerTransform;
	int destinationIndex;
	/// <summary>
	/// Limits EscapeAndJump to one call; nothing in this class resets it.
	/// </summary>
	int oneTime;
	/// <summary>
	/// Its force is rewritten by state: -20 on death, -100 after the bull jump, +1 or -55 in the
	/// collider change/reset pair.
	/// </summary>
	private ConstantForce gravityForce;

	public bool isDodgeable;
	public bool isIdle;
	/// <summary>
	/// Set once by DeathCivilian; it gates every movement branch in FixedUpdate.
	/// </summary>
	private bool isDeath;
	public bool isDieable;
	public bool isRider;

	//bullfight
	private float shortestDistance;
	private float newDistance;
	private int nearestIndex;
	/// <summary>
	/// True for a player kill and false for a bull kill; DeathCivilian reads it to decide on the
	/// broken-bones label and kill counting.
	/// </summary>
	private bool shouldRegisterHit;
	private GameObject bloodSplash;

	/// <summary>
	/// Found lazily on the first RecycleCivilian call.
	/// </summary>
	private ObjectPoolManager pool;
	
	void Awake()
	{

		timerLimit = 1.033f;
		posYFloat = Animator.StringToHash("PosY");
		NPCAnimator = GetComponent<Animator>();


		timerLimitForBull = 2.3f;
		posYFloatForBull = Animator.StringToHash("PosYBull");


		NPCObject = gameObject;
		NPCTransform = transform;
		NPCRigidBody = GetComponent<Rigidbody>();
		NPCAnimator = GetComponent<Animator>();
		
		idleBool = Animator.StringToHash("IsIdle");
		deathBool = Animator.StringToHash("IsDead");
		locomotionBool = Animator.StringToHash("IsLocomotion");
		jumpBool = Animator.StringToHash("IsJump");
		wallJumpBool = Animator.StringToHash("IsWallJump");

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
		// Loaded once per instance, and instantiated at the body's position on death.
		bloodSplash = (GameObject)Resources.Load("Effects/BloodSplash");
	}

	void SleepRigidBodies()
	{
		// GetComponentsInChildren includes the root body, so the whole rig becomes kinematic and
		// follows transform moves without fighting the physics.
		Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < rigidbodies.Length; i++)
		{
			rigidbodies[i].isKinematic = true;
		}


		
	}
	
	void WakeRigidBodies()
	{
		// Undoes SleepRigidBodies; EndBullJump calls it so the bodies react to physics again.
		Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
		for (int i = 0; i < rigidbodies.Length; i++)
		{
			rigidbodies[i].isKinematic = false;
		}
	}



	/******************************MAIN LOGIC*****************************/
	// Use this for initialization
	void Start ()
	{
		playerObject = GameObject.FindWithTag("Player");
		playerTransform = playerObject.transform;
		
		fenceObject = GameObject.FindWithTag("Fence");

		


		
		// Idle civilians never navigate, so their route arrays stay null.
		if (isIdle == false)
		{
			wayPointsArray = new Transform[wayPoints.childCount];
			for (int j = 0; j < wayPoints.childCount; j++)
			{
				wayPointsArray[j] = wayPoints.GetChild(j);
			}
			
			destinationPointArray = new Transform[destinationPoints.childCount];
			for (int i = 0; i < destinationPoints.childCount; i++)
			{
				destinationPointArray[i] = destinationPoints.GetChild(i);
			}
		}



		// Units per second; in FixedUpdate one step moves fixed delta × 20, e.g. 0.02 × 20 = 0.4
		// units.
		moveSpeed = 20f;


	}
	
	void Speed(float speed)
	{
		NPCAnimator.SetFloat("Speed", speed);
	}


	void setPositionY()
	{
		StartCoroutine(setY());
	}

	IEnumerator setY() 
	{
		
		
		float timer = 0;

		
		// Each frame sets world Y to the Animator's PosY value, so the jump height follows the
		// animation; at 60 fps that is about 62 frames over 1.033 s.
		while(timer < timerLimit) {
			transform.position = new Vector3(transform.position.x, NPCAnimator.GetFloat("PosY"), transform.position.z);
			yield return new WaitForEndOfFrame();
			timer += Time.deltaTime;
		}
	}


	public void SetPositionX()
	{
		StartCoroutine(PositionX());
	}

	
	IEnumerator PositionX()
	{
		float timerForX = 0;
		// Pushes forward 20 units per second once per physics step, about 20.7 units in total.
		while(timerForX < timerLimit)
		{
			transform.localPosition += transform.forward*Time.deltaTime*20;
			yield return new WaitForFixedUpdate();
			timerForX += Time.deltaTime;
		}
	}
	
	
	public void SetPositionXForRagdol()
	{
		StartCoroutine(PositionXForRagdol());
	}
	
	
	IEnumerator PositionXForRagdol()
	{
		float timerForX = 0;
		while(timerForX < timerLimit)
		{
			// Same as PositionX but at 15 units per second, about 15.5 units in total.
			transform.localPosition += transform.forward*Time.deltaTime*15;
			yield return new WaitForFixedUpdate();
			timerForX += Time.deltaTime;
		}
	}

	public void SetPositionYForRagdol()
	{
		// Kinematic bodies let the coroutine's upward transform moves go through without physics
		// pushing back.
		SleepRigidBodies();
		StartCoroutine(PositionYRagdol());

	}

	IEnumerator PositionYRagdol()
	{
		float timerForY = 0;
		while(timerForY < timerLimit)
		{
			transform.localPosition += transform.up*Time.deltaTime*10;
			yield return new WaitForFixedUpdate();
			timerForY += Time.deltaTime;
		}
	}
	

	void setPositionYForBull()
	{
		StartCoroutine(setYForBull());
	}
	
	IEnumerator setYForBull() 
	{
		float timer = 0;
		// Like setY, but reads PosYBull for 2.3 s.
		while(timer < timerLimitForBull) {
			transform.position = new Vector3(transform.position.x, NPCAnimator.GetFloat("PosYBull"), transform.position.z);
			yield return new WaitForEndOfFrame();
			timer += Time.deltaTime;
		}
	}


	public void SetPositionXForBull()
	{
		StartCoroutine(PositionXForBull());
	}
	
	
	IEnumerator PositionXForBull()
	{
		float timerForX = 0;
		while(timerForX < timerLimitForBull)
		{
			// 40 units per second for 2.3 s, about 92 units.
			transform.localPosition += transform.forward*Time.deltaTime*40;
			yield return new WaitForFixedUpdate();
			timerForX += Time.deltaTime;
		}
	}




	void FixedUpdate ()
	{
		
		// A walker follows its route unless it is mid-fence-jump, hit, dead or idle.
		if (isDodgeable && !isFence && !isHit && !isDeath && !isIdle)
		{
			NavigateThroughWayPoints();
		}
	
		// ISIDLE WAY POINTS
		if (isIdle == true && isDeath == false)
		{
			IdleAnimation();
			// Disabling the component stops FixedUpdate, so the idle pose is set only once.
			enabled = false;
		}

		if (isRider == true)
		{
			if (isFence == false && isJump == false && isDeath == false && isIdle == false)
			{
				NavigateThroughWayPoints();
			}


			Vector3 directionToPlayer = playerTransform.position - NPCTransform.position;
			// Angle in degrees between the facing and the player, from 0 to 180; under 60 means
			// the player is inside a 120° cone in front.
			float angle = Vector3.Angle(directionToPlayer, NPCTransform.forward);

			
			if(isRider == true && (Vector3.Distance(NPCTransform.position, playerTransform.position) < 60f) && isDeath == false && isIdle == false)
			{
				
				
				
				if (angle < 60)
				{
					
					
					if (oneTime == 0 )
					{
						EscapeAndJump(); oneTime++;
					}
				}
				
			}
		}


		
		if (isDodgeable && isIdle == false)
		{
			// The flee trigger needs the player within 40 units, and it is skipped on levels 1, 4,
			// 5, 10 and 14.
			if (Vector3.Distance(NPCTransform.position, playerTransform.position) < 40f && isDeath == false && UserPrefs.currentLevel != 1 && UserPrefs.currentLevel != 4 && UserPrefs.currentLevel != 5 && UserPrefs.currentLevel != 10 && UserPrefs.currentLevel != 14)
			{
				if (oneTimeEnterNavigate < 2)
				{
					// Clearing isDodgeable means this block runs once, so the destination is
					// chosen only once.
					isDodgeable = false;
					shortestIndex = ShortestDestination();
					isNavigate = true;
					oneTimeEnterNavigate++; 
				}
				
				oneTimeEnterNavigate++;

			}
		}




		if (isNavigate == true && isIdle == false && isDeath == false)
		{
			// Runs every physics step until reaching a destination or a fence jump clears
			// isNavigate.
			navigateThroughDestinationPoint(shortestIndex);
		}
	}


	void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("Fence"))
		{
			// Starts at most one wall jump at a time.
			if (oneTimeFence == 0)
			{
				JumpOnFence(); oneTimeFence++;
			}
		}


		if (collider.gameObject.Equals(playerObject))
		{
			currentCivilian = this.gameObject;
			
		}



		// IDILE WAY POINTS
		if (collider.CompareTag("destinationWayPointObject"))
		{
			// Reaching a destination counts one escape; in KILL_BASED mode the level fails once
			// totalEscaped reaches TOTAL_ALLOWABLE_ESCAPEES for the current level, e.g. with a
			// limit of 3, on the third escape.
			LevelManager.totalEscaped++;

			if (LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE) == false)
			{
				if (LevelManager.totalEscaped >= Constants.TOTAL_ALLOWABLE_ESCAPEES[UserPrefs.currentLevel] && LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED))
				{
					//Kill the player
					GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
				}
			}

			// Clears every movement flag, so FixedUpdate no longer drives this civilian.
			isIdle = true;

			IdleAnimation();

			isNavigate = false;
			isDodgeable = false;
			isRider = false;
			NPCAnimator.SetBool("IsLocomotion", false);
			NPCAnimator.SetBool("IsIdle", true);
			// Sets the idle bools again one second later through HardCodeIdle.
			Invoke("HardCodeIdle", 1f);
		}
	}

	void HardCodeIdle()
	{ 
		NPCAnimator.SetBool("IsLocomotion", false);
		NPCAnimator.SetBool("IsIdle", true);


	}


	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.Equals(playerObject))
		{
			
				// Clears the shared static even when another civilian set it.
				currentCivilian = null;
			
		}
		
		
	}
	
	int ShortestDestination()
	{
		// Linear scan that only writes nearestIndex on a strictly shorter distance. Distances 5,
		// 3, 4 return 1. When index 0 is nearest, no write happens and the field's earlier value
		// is returned, which is 0 before any other call.
		shortestDistance = Vector3.Distance(NPCTransform.position, destinationPointArray[0].position);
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
		// Keeping only yaw stops the body tilting toward a target that sits higher or lower.
		NPCTransform.eulerAngles = new Vector3(0, NPCTransform.eulerAngles.y, 0);
		
		NPCRigidBody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * moveSpeed);
		
	}



	void OnCollisionEnter(Collision collision)
	{

		if (collision.gameObject.Equals(playerObject))
		{
			// The hitter is recorded before DeathCivilian, which reads it for kill counting.
			RegisterHitter(true);
			DeathCivilian();
			Collider[] colliders = GetComponentsInChildren<Collider>();
		
			for (int i = 0; i < colliders.Length; i++)
			{
				// The impulses come after DeathCivilian has cleared the constraints and disabled
				// the Animator, so each part flies freely along the player's forward direction
				// plus an upward push.
				colliders[i].GetComponent<Rigidbody>().AddForce( collision.transform.forward * Random.Range(70f,90f) + transform.up * Random.Range(60f, 70f), ForceMode.Impulse);
			}
			

			for (int i = 0; i < colliders.Length; i++)
			{
				// Stops the ragdoll parts from colliding with the player again.
				Physics.IgnoreCollision(colliders[i], playerObject.GetComponent<BoxCollider>());
			}
		}
		else if (collision.gameObject.CompareTag("NPCBull"))
		{
			
			Collider[] colliders = GetComponentsInChildren<Collider>();
			for (int i = 0; i < colliders.Length; i++)
			{
				Physics.IgnoreCollision(colliders[i], collision.gameObject.GetComponent<BoxCollider>());
			}
			
			// Bull kills are recorded as not from the player.
			RegisterHitter(false);
			DeathCivilian();

			for (int i = 0; i < colliders.Length; i++)
			{
				// Bull impulses are weaker upward (20–30) than player hits (60–70).
				colliders[i].GetComponent<Rigidbody>().AddForce( collision.transform.forward * Random.Range(50f,90f) + transform.up * Random.Range(20f, 30f), ForceMode.Impulse);
			}
			
		}
	}
	
	
	void RecycleCivilian()
	{
		// The pool is searched for once, then reused.
		if (pool == null)
		{
			pool = FindObjectOfType<ObjectPoolManager>();
			pool.DestroyCivilian(gameObject);
		}
		else
		{
			pool.DestroyCivilian(gameObject);
		}
	}
	
	public void DeathCivilian()
	{
		// Makes death happen once; later collisions return here.
		if (isDeath == true)
		{
			return;
		}
		
		
		isDeath = true;
		// A jump's pending reset must not bring the body back to walking.
		CancelInvoke();
		
		// Frees all axes so the root can tumble.
		NPCRigidBody.constraints = RigidbodyConstraints.None;
		gravityForce.force = new Vector3(0f,-20f,0f);
		
		// A disabled Animator leaves the bones to the physics.
		NPCAnimator.enabled = false;
		
		// Droplet || Particle
		Vector3 bloodSplashPos = new Vector3(NPCTransform.position.x, NPCTransform.position.y + 6, NPCTransform.position.z);
		GameObject clone = (GameObject)Instantiate(bloodSplash, bloodSplashPos, Quaternion.identity);
		Destroy(clone, 5f);
		SingeltonBase<SoundManager>.Instance.playNPCSound(SoundManager.NPCTYPE.CIVILIAN);
		
		// In free mode every death counts, bull kills included, and the body returns to the pool
		// after 5 s.
		if (LevelManager.levelType.Equals(LevelManager.LevelType.FREE_MODE) == true)
		{
			Invoke("RecycleCivilian", 5f);

			LevelManager.killCount.civilianKillCount += 1;
			GameObject.FindWithTag("Hud").GetComponent<EventHandler>().UpdateKills();
		}
		
		
		
		if (GetHitter().Equals(true))
		{
			if (GameObject.FindWithTag("Hud").GetComponent<EventHandler>())
			{
				GameObject.FindWithTag("Hud").GetComponent<EventHandler>().ShowBrokenBonesLabel();
			}
			
		}
		
		// In these modes only player kills count; once CheckKills passes, the camera follows this
		// civilian, the level child at currentLevel plays its end cinematic, and the level
		// completes.
		if (LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED) || LevelManager.levelType.Equals(LevelManager.LevelType.MIXED))
		{
			if (GetHitter().Equals(true))
			{
				LevelManager.killCount.civilianKillCount += 1;
				GameObject.FindWithTag("Hud").GetComponent<EventHandler>().UpdateKills();
				
				if (LevelManager.CheckKills())
				{
					SmoothFollow.cinematicTarget = this.gameObject;
					GameObject.FindWithTag("Levels").transform.GetChild(UserPrefs.currentLevel).GetComponent<CinematicStarter>().LevelEndCinematic();
					GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelComplete();
				}	
			}
		}
		
		currentCivilian = null;
	}
	
	private void RegisterHitter(bool hitByPlayer)
	{
		shouldRegisterHit = hitByPlayer;
	}
	
	private bool GetHitter()
	{
		return shouldRegisterHit;
	}
	
	
	
	void ResetNPC()
	{
		if (isDodgeable)
		{
			// A civilian with both flags set gets both cleared.
			isHit = false;
		}

		if (isRider)
		{
			isJump = false;
		}
	
	}
	
	
	
	void CiviliansDeath()
	{
		
	}
	
	void EscapeAndJump()
	{
		JumpOnBull();
	}
	
	/****************************ANIMATION & LOGIC FOR PATROLLERS *************/
	void NavigateThroughWayPoints()
	{
		LocomotionAnimation();
		
		// Heads for the current waypoint while the index is below the child count.
		if (wayPoints.childCount != wayPointIndex)
		{
			NPCTransform.LookAt(wayPointsArray[wayPointIndex].transform);
			NPCTransform.eulerAngles = new Vector3(0, NPCTransform.eulerAngles.y, 0);
			NPCRigidBody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * moveSpeed);
		}
		
		// At the route's end it counts one escape; clearing isDodgeable and isRider stops
		// FixedUpdate calling this again, so the escape counts once.
		if (wayPoints.childCount == wayPointIndex)
		{
			isDodgeable = false;
			isRider = false;
			
			IdleAnimation();
			LevelManager.totalEscaped++;

			
			if (LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED) || LevelManager.levelType.Equals(LevelManager.LevelType.MIXED))
			{
				if (LevelManager.totalEscaped >= Constants.TOTAL_ALLOWABLE_ESCAPEES[UserPrefs.currentLevel] && LevelManager.levelType.Equals(LevelManager.LevelType.KILL_BASED))
				{
					//Kill the player
					GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
				}
			}
			
			
		}
		
		// Moves to the next waypoint within 10 units of the current one; the guard keeps the array
		// index in range.
		if (wayPointIndex != wayPoints.childCount && Vector3.Distance(NPCTransform.position, wayPointsArray[wayPointIndex].transform.position) < 10f)
		{
			wayPointIndex++;

		}
	}
	
	void JumpOnFence()
	{
		// Halts fleeing; setValues restores it.
		isFence = true;
		isNavigate = false;
		
		JumpOnWallAnimation();
		setPositionY();
		
		Physics.IgnoreCollision(GetComponent<BoxCollider>(), fenceObject.GetComponent<MeshCollider>());
		// IgnoreLayerCollision is a global setting for every object on layers 9 and 10.
		Physics.IgnoreLayerCollision(9, 10);
		
		// setValues runs after 1 s, just before the 1.033 s Y coroutine ends.
		Invoke("setValues", 1f);
	}
	
	void setValues()
	{
		isFence = false;
		// A civilian that was fleeing runs on to its safe point.
		isNavigate = oneTimeEnterNavigate > 0;
		// Allows the next fence trigger.
		oneTimeFence = 0;
		
		LocomotionAnimation();
		
	}

	void JumpOnBull()
	{
		// isJump pauses route walking for riders; the PosYBull coroutine runs for 2.3 s, past
		// EndBullJump at 1.6 s.
		isJump = true;
		JumpAnimation();
		setPositionYForBull();
		
		// Skips the current waypoint.
		wayPointIndex++;
		
		Invoke("EndBullJump", 1.6f);
		
	}

	void EndBullJump()
	{
		isJump = false;

		// DeathCivilian's CancelInvoke drops this callback if the civilian dies mid-jump.
		gravityForce.force = Vector3.up*(-100);
		LocomotionAnimation();
		
		WakeRigidBodies();

	}

	// For Ragdol Collider

	public void CivilianColliderChange()
	{
		// Shrinks the box to a 0.1 cube raised to 0.63 and sets a slight upward force;
		// CivilianColliderReset restores the size and a -55 force.
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.63f, 0.041f);
		
		gravityForce.force = Vector3.up*1f;
	}
	
	public void CivilianColliderReset()
	{
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().size = new Vector3(0.2036f, 0.6982f, 0.14f);
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.3668f, 0.041f);
		
		gravityForce.force = Vector3.up*(-55);
	}

	public void CivilianBullJump()
	{
		// Also shrinks the box; CivilianBullJReset restores the size but leaves gravity unchanged.
		NPCRigidBody.AddForce(NPCTransform.up*20 + NPCTransform.forward*20, ForceMode.Impulse);
		
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.63f, 0.041f);

	}

	public void CivilianBullJReset()
	{
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().size = new Vector3(0.2036f, 0.6982f, 0.14f);
		GetComponent<Rigidbody>().GetComponent<BoxCollider>().center = new Vector3(0.0108f, 0.3668f, 0.041f);

	}

	
	void IdleAnimation()
	{
		// Each of the five state helpers sets its own bool true and the other four false, so the
		// Animator sees one active state.
		NPCAnimator.SetBool(idleBool, true);
		NPCAnimator.SetBool(jumpBool, false);
		NPCAnimator.SetBool(locomotionBool, false);
		NPCAnimator.SetBool(deathBool, false);
		NPCAnimator.SetBool(wallJumpBool, false);
	}
	
	void JumpAnimation()
	{
		NPCAnimator.SetBool(idleBool, false);
		NPCAnimator.SetBool(locomotionBool, false);
		NPCAnimator.SetBool(jumpBool, true);
		NPCAnimator.SetBool(deathBool, false);
		NPCAnimator.SetBool(wallJumpBool, false);
	}
	
	void JumpOnWallAnimation()
	{
		NPCAnimator.SetBool(idleBool, false);
		NPCAnimator.SetBool(wallJumpBool, true);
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
		NPCAnimator.SetBool(wallJumpBool, false);
	}
	
	void DeathAnimation()
	{
		NPCAnimator.SetBool(idleBool, false);
		NPCAnimator.SetBool(jumpBool, false);
		NPCAnimator.SetBool(locomotionBool, false);
		NPCAnimator.SetBool(deathBool, true);
		NPCAnimator.SetBool(wallJumpBool, false);
	}
}
