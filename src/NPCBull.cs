/*
 * Walks a bull through the children of the waypoints transform in child order, switching its
 * Animator from idle to locomotion while moving and idling after the last waypoint. The component
 * starts disabled in Awake and is only enabled by CinematicStarter's OnEndOfStartCinematic event.
 * Triggers.OnSpeedUp multiplies the movement speed each time it fires, and both static
 * subscriptions are removed in OnDestroy. Hitting a Civilian fires the run-attack trigger, and the
 * public dust methods randomly replay particle systems.
 */
using UnityEngine;
using RAIN.Navigation.Waypoints;

public class NPCBull : MonoBehaviour
{
    [SerializeField]
    private Transform waypoints;

    private Transform bull;
    private Animator bullAnim;
    private Rigidbody bullRB;

    [SerializeField] 
    private float speed;
    /// <summary>
    /// Child index of the waypoint being approached; reaching childCount ends the walk.
    /// </summary>
    private int waypointIndex;
    /// <summary>
    /// Arrival radius around each waypoint.
    /// </summary>
    private float acceptableWaypointRange;

    [SerializeField]
    private ParticleSystem frontDustCloud;
    [SerializeField]
    private ParticleSystem backDustCloud;
    [SerializeField]
    private ParticleSystem aggressiveFootStanceDust;

    private int idleBool;
    private int locomotionBool;
    private int speedFloat;
    private int runAttackTrigger;

    void Awake()
    {
        idleBool = Animator.StringToHash("Idle");
        locomotionBool = Animator.StringToHash("Locomotion");
        speedFloat = Animator.StringToHash("Speed");
        runAttackTrigger = Animator.StringToHash("RunAttack");

		// Subscribes to static events until it is destroyed.
		Triggers.OnSpeedUp += SpeedUp;
		CinematicStarter.OnEndOfStartCinematic += TurnOnUpdateFunction;

        bull = transform;
		bullAnim = GetComponent<Animator>();
		bullRB = GetComponent<Rigidbody>();

		waypointIndex = 0;
		acceptableWaypointRange = 12.5f;

        // Keeps FixedUpdate off until the start cinematic ends.
        TurnOffUpdateFunction();
	}

    void Start()
    {
        // Counted once per bull in Start; nothing here decrements it.
        Variables.totalNPCBulls += 1;
    }

	void OnDestroy()
	{
		// Unsubscribing keeps the static events from calling into a destroyed bull.
		Triggers.OnSpeedUp -= SpeedUp;
		CinematicStarter.OnEndOfStartCinematic -= TurnOnUpdateFunction;
	}

	void TurnOnUpdateFunction()
	{
		this.enabled = true;
	}

	void TurnOffUpdateFunction()
	{
		this.enabled = false;
	}

    void FixedUpdate()
    {
        // On arrival the index advances and the bull does not move that step; with four children,
        // index 4 idles and disables the component.
        if (Vector3.Distance(bull.position, waypoints.GetChild(waypointIndex).position) < acceptableWaypointRange)
        {
            waypointIndex += 1;

            if (waypointIndex >= waypoints.childCount)
            {
                IdleAnimation();
                this.enabled = false;
            }
        }
        else
        {
            if (!bullAnim.GetBool(locomotionBool))
            {
                LocomotionAnimation();
            }

            // Always 1.0 while walking, which is above the 0.5 threshold the foot-dust methods
            // require.
            SetSpeed(1.0f);
            bullRB.MovePosition(bullRB.position + bull.forward * Time.deltaTime * speed);
            UtilityFunctions.lookAtTargetHorizontal(bull, waypoints.GetChild(waypointIndex), 2.0f);
        }
    }

	void SpeedUp()
	{
		// Compounds: two speed-ups give 2.25 times the starting speed.
		speed *= 1.5f;
	}

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Civilian"))
        {
            RunAttack();
        }
    }

    public void PlayFrontDustCloud()
    {
        if (!frontDustCloud)
        {
            return;
        }

        // Integer Random.Range excludes the upper bound, so this is 0 or 1 and plays about half
        // the time.
        int chanceOfPlay = Random.Range(0, 2);

        if (bullAnim.GetFloat(speedFloat) > 0.5f && chanceOfPlay.Equals(0))
        {
            frontDustCloud.Stop();
            frontDustCloud.Play();
        }
    }

    public void PlayBackDustCloud()
    {
        if (!backDustCloud)
        {
            return;
        }

        int chanceOfPlay = Random.Range(0, 2);

        if (bullAnim.GetFloat(speedFloat) > 0.5f && chanceOfPlay.Equals(0))
        {
            backDustCloud.Stop();
            backDustCloud.Play();
        }
    }

    public void PlayAggressiveFootStanceDust()
    {
        if (!aggressiveFootStanceDust)
        {
            return;
        }

        int chanceOfPlay = Random.Range(0, 2);

        // Unlike the other two dust methods, this one has no speed condition.
        if (chanceOfPlay.Equals(0))
        {
            aggressiveFootStanceDust.Stop();
            aggressiveFootStanceDust.Play();
        }
    }

    void IdleAnimation()
    {
        bullAnim.SetBool(idleBool, true);
        bullAnim.SetBool(locomotionBool, false);
    }

    void LocomotionAnimation()
    {
        bullAnim.SetBool(idleBool, false);
        bullAnim.SetBool(locomotionBool, true);
    }

    /// <summary>
    /// The parameter hides the speed field; this writes only the Animator float, not movement.
    /// </summary>
    void SetSpeed(float speed)
    {
        bullAnim.SetFloat(speedFloat, speed);
    }

    void RunAttack()
    {
        bullAnim.SetTrigger(runAttackTrigger);
    }

    public void KillCivilianEvent()
    {

    }
}
