/*
 * Controls one bull fighter: while standing it faces the player and switches to the Ready pose
 * once the player is within readyDistance. When the player enters its trigger roughly head-on, it
 * publishes itself through the static currentBullFighter and nearPlayer and has the HUD's
 * EventHandler enable a quick-time event. The public EvadeBull and KillBullFighter are the outside
 * entry points. An evade pauses FixedUpdate for a second and sidesteps with an impulse; timed
 * Invoke calls then resume it and send the fighter running to another child of the
 * "BullFighterPositions" object. The flag shouldChangePosition separates running from standing and
 * mutes trigger callbacks while running.
 */
using UnityEngine;

public class BullFighterController : MonoBehaviour
{
    private Transform player;
    /// <summary>
    /// One shared slot for all fighters: set when the player enters any fighter's trigger, cleared
    /// on trigger exit and on death.
    /// </summary>
    public static GameObject currentBullFighter;

    private Transform bullFighter;

    private Animator bullFighterAnim;
    private Rigidbody bullFighterRB;
    private ConstantForce bullFighterForce;

    /// <summary>
    /// Filled in Start from the children of the tagged positions object, in child order;
    /// currentStandingPositionIndex indexes into it.
    /// </summary>
    private Transform[] standingPosition;

    [SerializeField]
    private int speed;
    [SerializeField]
    private float evadeForce;

    private int currentStandingPositionIndex;
    /// <summary>
    /// Arrival radius while running: within 5 units of the target position the fighter stops and
    /// idles.
    /// </summary>
    private float wayPointReach;
    /// <summary>
    /// Player distance under which Ready is set; nothing here clears Ready by distance, only
    /// arrival or trigger exit sets Idle.
    /// </summary>
    private float readyDistance;

    /// <summary>
    /// Static and shared: true after a head-on trigger entry, cleared on exit or by
    /// ResetNearPlayerStatus 1 to 1.5 seconds after an evade or kill.
    /// </summary>
    public static bool nearPlayer;
    /// <summary>
    /// True from ResetNearPlayerStatus until the fighter arrives; while true FixedUpdate runs
    /// instead of facing the player, and both trigger callbacks return early.
    /// </summary>
    private bool shouldChangePosition;
    private bool isDead;

    [SerializeField]
    private GameObject bloodSplash;

    /// <summary>
    /// Animator parameter hashes, computed once in Awake; Idle, Run and Ready are kept mutually
    /// exclusive by the helper methods below, the rest are triggers.
    /// </summary>
    private int idleBool;
    private int runBool;
    private int readyBool;
    private int evadeRightTrigger;
    private int evadeRightReturnTrigger;
    private int evadeLeftTrigger;
    private int evadeLeftReturnTrigger;
    private int frontDeathTrigger;
    private int backDeathTrigger;

    void Awake()
    {
        idleBool = Animator.StringToHash("Idle");
        runBool = Animator.StringToHash("Run");
        readyBool = Animator.StringToHash("Ready");
        evadeRightTrigger = Animator.StringToHash("EvadeRight");
        evadeRightReturnTrigger = Animator.StringToHash("EvadeRightReturn");
        evadeLeftTrigger = Animator.StringToHash("EvadeLeft");
        evadeLeftReturnTrigger = Animator.StringToHash("EvadeLeftReturn");
        frontDeathTrigger = Animator.StringToHash("FrontDeath");
        backDeathTrigger = Animator.StringToHash("BackDeath");

        bullFighter = transform;

        bullFighterAnim = GetComponent<Animator>();
        bullFighterRB = GetComponent<Rigidbody>();
        bullFighterForce = GetComponent<ConstantForce>();

        currentStandingPositionIndex = 0;
        wayPointReach = 5.0f;
        readyDistance = 50.0f;

        shouldChangePosition = false;
        isDead = false;
    }

    void Start()
    {
        // Throws if nothing carries the Player tag, because .transform is read straight off the
        // search result.
        player = GameObject.FindWithTag("Player").transform;
        GetStandingPositions();
    }

    void GetStandingPositions()
    {
        GameObject bullFighterPositions = GameObject.FindWithTag("BullFighterPositions");
        // An empty positions object yields an empty array, which FindNextStandingPosition treats
        // as nowhere to run.
        standingPosition = new Transform[bullFighterPositions.transform.childCount];

        for (int i = 0; i < bullFighterPositions.transform.childCount; i++)
        {
            standingPosition[i] = bullFighterPositions.transform.GetChild(i);
        }
    }

    void FixedUpdate()
    {
        if (isDead)
        {
            return;
        }

        if (shouldChangePosition)
        {
            // Arrival test; for example 4.9 units from the target ends the run, and the next step
            // falls through to facing the player.
            if (Vector3.Distance(bullFighter.position, standingPosition[currentStandingPositionIndex].position) < wayPointReach)
            {
                shouldChangePosition = false;
                IdleAnimation();
                return;
            }
            else
            {
                // Run is set only when it is not already true, so the Animator bools are not
                // rewritten every physics step.
                if (!bullFighterAnim.GetBool(runBool))
                {
                    RunAnimation();
                }
            }

            UtilityFunctions.lookAtTargetHorizontal(bullFighter, standingPosition[currentStandingPositionIndex], 4.0f);
            // Moves along the current facing at speed units per second; with speed 10 and a 0.02
            // second step that is 0.2 units per step.
            bullFighterRB.MovePosition(bullFighterRB.position + bullFighter.forward * Time.deltaTime * speed);

            return;
        }

        UtilityFunctions.lookAtTargetHorizontal(bullFighter, player, 4.0f);

        if (Vector3.Distance(player.position, bullFighter.position) < readyDistance)
        {
            if (!bullFighterAnim.GetBool(readyBool))
            {
                ReadyAnimation();
            }
        }
    }

    public void EvadeBull()
    {
        // The sign of this angle picks the side: negative plays the left evade and pushes along
        // local +X, zero or positive plays the right evade and pushes along local -X.
        float angle = UtilityFunctions.calculateAngle(bullFighter.position, player.position, bullFighter.forward);

        if (angle < 0)
        {
            EvadeLeftAnimation();
            Invoke("EvadeLeftReturnAnimation", 1.0f);
            bullFighterRB.AddRelativeForce(Vector3.right * evadeForce, ForceMode.Impulse);
        }
        else
        {
            EvadeRightAnimation();
            Invoke("EvadeRightReturnAnimation", 1.0f);
            bullFighterRB.AddRelativeForce(-Vector3.right * evadeForce, ForceMode.Impulse);
        }

        // Disabling stops FixedUpdate from turning the fighter during the sidestep; at 1 second
        // EnableUpdate and ResetNearPlayerStatus both fire and start a run to a new position.
        // These methods are invoked by name, so renaming them breaks the calls without a compile
        // error.
        this.enabled = false;
        Invoke("EnableUpdate", 1.0f);
        Invoke("ResetNearPlayerStatus", 1.0f);
    }

    public void KillBullFighter()
    {
        // Disabling, clearing the shared slot and setting isDead come first, so FixedUpdate and
        // both trigger callbacks stop acting on this fighter.
        this.enabled = false;
        currentBullFighter = null;
        shouldChangePosition = false;
        isDead = true;

		GameObject.FindWithTag("Hud").GetComponent<EventHandler> ().ShowBrokenBonesLabel ();

        Vector3 bloodSplashPosition = new Vector3(bullFighter.position.x, bullFighter.position.y + 6.0f, bullFighter.position.z);
        Instantiate(bloodSplash, bloodSplashPosition, Quaternion.identity);

        // ResetNearPlayerStatus also flags a run and picks a new position, but FixedUpdate returns
        // early once isDead is set, so the body does not move off.
        Invoke("ResetNearPlayerStatus", 1.5f);

        // Keeps the launched body from colliding with the player's box collider.
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), player.GetComponent<BoxCollider>());

        SingeltonBase<SoundManager>.Instance.playNPCSound(SoundManager.NPCTYPE.BULLFIGHTER);

        Vector3 direction = player.position - bullFighter.position;
        float angle = Vector3.Angle(direction, bullFighter.forward);

        // Under 60 degrees between the fighter's facing and the direction to the player means the
        // player is in front: the fighter is turned toward the player and dies forward; otherwise
        // the call is made with player and fighter swapped and the back death plays.
        if (angle < 60.0f)
        {
            UtilityFunctions.lookAtTargetHorizontal(bullFighter, player, 20.0f);
            FrontDeathAnimation();
        }
        else
        {
            UtilityFunctions.lookAtTargetHorizontal(player, bullFighter, 20.0f);
            BackDeathAnimation();
        }

        // Random impulse of 20 to 35 along the player's forward plus 20 to 30 up; the
        // ConstantForce then adds a steady 20-unit downward pull, and rotation is frozen.
        bullFighterRB.AddForce(player.forward * Random.Range(20.0f, 35.0f) + player.up * Random.Range(20.0f, 30.0f), ForceMode.Impulse);
        bullFighterForce.force = Vector3.up * -20.0f;
        bullFighterRB.constraints = RigidbodyConstraints.FreezeRotation;

        // Counted before UpdateKills so the HUD reads the new total.
        LevelManager.killCount.bullFighterKillCount += 1;

        GameObject hud = GameObject.FindWithTag("Hud");
        hud.GetComponent<EventHandler>().UpdateKills();

        // Only time-based and mixed levels can be completed by a fighter kill. The camera target
        // is set to this body, the start cinematic of child UserPrefs.currentLevel under "Levels"
        // is run, and LevelComplete follows.
        if (LevelManager.levelType.Equals(LevelManager.LevelType.TIME_BASED) || LevelManager.levelType.Equals(LevelManager.LevelType.MIXED))
        {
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

    /// <summary>
    /// True while the fighter is running to a new position.
    /// </summary>
    public bool GetRunStatus()
    {
        return shouldChangePosition;
    }

    void EnableUpdate()
    {
        this.enabled = true;
    }

    void ResetNearPlayerStatus()
    {
        nearPlayer = false;
        // Starts the run that FixedUpdate carries out, unless FindNextStandingPosition finds no
        // positions and clears the flag again.
        shouldChangePosition = true;

        FindNextStandingPosition();
    }

    void FindNextStandingPosition()
    {
        if (standingPosition.Length.Equals(0))
        {
            shouldChangePosition = false;
            return;
        }

        int newIndex = 0;

        // Re-derives the current index from where the fighter stands, so the draw below avoids
        // that spot; for example, with three positions while standing at index 1, draws of 1
        // repeat until 0 or 2 comes up.
        FindCurrentStandingPosition();

        // Picks a random spot other than the current one; with exactly one spot that spot is
        // taken.
        do
        {
            newIndex = Random.Range(0, standingPosition.Length);
        }
        while (newIndex.Equals(currentStandingPositionIndex) && standingPosition.Length > 1);

        currentStandingPositionIndex = newIndex;
    }

    /// <summary>
    /// The last position within 4 units wins; if none is that close, the previous index is kept.
    /// </summary>
    void FindCurrentStandingPosition()
    {
        for (int i=0; i<standingPosition.Length; i++)
        {
            if (Vector3.Distance(bullFighter.position, standingPosition[i].position) < 4.0f)
            {
                currentStandingPositionIndex = i;
            }
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (isDead || shouldChangePosition)
        {
            return;
        }

        // The shared slot is set for any player entry; only an approach within 10 degrees of the
        // fighter's facing also sets nearPlayer and enables the QTE, so 15 degrees off sets the
        // slot alone.
        if (obj.transform.Equals(player))
        {
            currentBullFighter = this.gameObject;

            Vector3 direction = player.position - bullFighter.position;
            float angle = Vector3.Angle(direction, bullFighter.forward);

            if (angle < 10.0f)
            {
                nearPlayer = true;

                GameObject hud = GameObject.FindWithTag("Hud");
                hud.GetComponent<EventHandler>().EnableQTE();
            }
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (isDead || shouldChangePosition)
        {
            return;
        }

        if (obj.transform.Equals(player))
        {
            currentBullFighter = null;
            nearPlayer = false;
            // Re-enables the component even if an evade disabled it, then idles.
            this.enabled = true;
            IdleAnimation();
        }
    }

    public void EvadeLeftColliderAdjust()
    {
        BoxCollider collider = GetComponent<BoxCollider>();
        // Each of these three shifts only the X of the box collider's centre (-0.4, 0.4 or 0),
        // keeping Y and Z.
        collider.center = new Vector3(-0.4f, collider.center.y, collider.center.z);
    }

    public void EvadeRightColliderAdjust()
    {
        BoxCollider collider = GetComponent<BoxCollider>();
        collider.center = new Vector3(0.4f, collider.center.y, collider.center.z);
    }

    public void ResetColliderOffset()
    {
        BoxCollider collider = GetComponent<BoxCollider>();
        collider.center = new Vector3(0.0f, collider.center.y, collider.center.z);
    }

    void IdleAnimation()
    {
        // Each of Idle, Ready and Run sets exactly one of the three bools true.
        bullFighterAnim.SetBool(idleBool, true);
        bullFighterAnim.SetBool(readyBool, false);
        bullFighterAnim.SetBool(runBool, false);
    }

    void ReadyAnimation()
    {
        bullFighterAnim.SetBool(idleBool, false);
        bullFighterAnim.SetBool(readyBool, true);
        bullFighterAnim.SetBool(runBool, false);
    }

    void RunAnimation()
    {
        bullFighterAnim.SetBool(idleBool, false);
        bullFighterAnim.SetBool(readyBool, false);
        bullFighterAnim.SetBool(runBool, true);
    }

    void EvadeRightAnimation()
    {
        bullFighterAnim.SetTrigger(evadeRightTrigger);
    }

    void EvadeRightReturnAnimation()
    {
        bullFighterAnim.SetTrigger(evadeRightReturnTrigger);
    }

    void EvadeLeftAnimation()
    {
        bullFighterAnim.SetTrigger(evadeLeftTrigger);
    }

    void EvadeLeftReturnAnimation()
    {
        bullFighterAnim.SetTrigger(evadeLeftReturnTrigger);
    }

    void FrontDeathAnimation()
    {
        bullFighterAnim.SetTrigger(frontDeathTrigger);
    }

    void BackDeathAnimation()
    {
        bullFighterAnim.SetTrigger(backDeathTrigger);
    }
}
