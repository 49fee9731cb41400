/*
 * Moves the player by joystick through its Rigidbody on each physics step, once the end of the
 * start cinematic has enabled the component. FixedUpdate also clears the level 0 tutorial callouts
 * on the first clear joystick push, and it replaces input with an automatic run while a
 * bullfighter is near. Collisions call RunAttack, which picks the current bullfighter or civilian
 * as the target, and KillCivilianEvent kills that same target. Triggers switch the camera and
 * register with the challenge manager, and the dust and sound methods check the animation speed
 * before playing.
 */
using UnityEngine;
using System;

public class PlayerController : MonoBehaviour
{
    void Awake()
    {
        // Subscribing here and disabling the component at the end of Awake keeps FixedUpdate from
        // running until the cinematic ends.
        CinematicStarter.OnEndOfStartCinematic += TurnOnUpdate;
        player = transform;
        playerAnimation = new PlayerAnimation(GetComponent<Animator>());
        playerRB = GetComponent<Rigidbody>();
        TurnOffUpdate();
    }

    void TurnOnUpdate() 
    {   
        // Either branch enables a PlayerController on this object, which lets FixedUpdate run
        // again.
        if(GetComponent<PlayerController>() == true)
            this.enabled = true;
        else
            GetComponent<PlayerController>().enabled = true;
    }

    public void TurnOffUpdate() 
    {
        this.enabled = false;
	}

    // Use this for initialization
    void Start()
    {
        // If no object has the Joystick tag, joystick stays null: the tutorial checks skip it and
        // FixedUpdate returns at the joystick check.
        if (GameObject.FindWithTag("Joystick") != false)
            joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
    }

    void FixedUpdate()
    {
		
		// This runs only on level 0 while the callout is still flagged, and clearing the flag
		// makes it a one-time check. Both platform branches apply the same 0.15 threshold.
		if(UserPrefs.currentLevel.Equals(0) && TutorialController.joystickCalloutStatus && joystick)
		{
			if(Application.platform.Equals(RuntimePlatform.Android) || Application.platform.Equals(RuntimePlatform.IPhonePlayer))
			{
				if(Mathf.Abs(joystick.position.y) > 0.15f)
				{
					TutorialController.joystickCalloutStatus = false;
					GameObject.FindWithTag("Tutorial").GetComponent<TutorialController>().HideCallout();
				}
			}
			else
			{
				if(Mathf.Abs(joystick.position.y) > 0.15f)
				{
					TutorialController.joystickCalloutStatus = false;
					GameObject.FindWithTag("Tutorial").GetComponent<TutorialController>().HideCallout();
				}
			}
		}
		
		if(UserPrefs.currentLevel.Equals(0) && TutorialController.attackCalloutStatus && joystick)
		{
			if(Application.platform.Equals(RuntimePlatform.Android) || Application.platform.Equals(RuntimePlatform.IPhonePlayer))
			{
				if (Mathf.Abs(joystick.position.y) > 0.15f)
				{
					TutorialController.attackCalloutStatus = false;
					// The attack callout is hidden two seconds later rather than at once, and both
					// callouts can be cleared in the same step.
					GameObject.FindWithTag ("Tutorial").GetComponent<TutorialController> ().Invoke ("HideCallout", 2.0f);
				}
			}
			else
			{
				if (Mathf.Abs(joystick.position.y) > 0.15f)
				{
					TutorialController.attackCalloutStatus = false;
					GameObject.FindWithTag ("Tutorial").GetComponent<TutorialController> ().Invoke ("HideCallout", 2.0f);
				}
			}
		}

        // Without a joystick nothing below runs, so the player neither moves nor turns.
        if (joystick == false)
            return;

        // RunAttack sets this for 0.4 seconds when a bullfighter is the target.
        if (lookToggle == true)
        {
            UtilityFunctions.lookAtTargetHorizontal(player, currentTarget, 10.0f);
        }

        if (BullFighterController.nearPlayer == true) // Auto run when bullfighter is near the player.
        {
            // The auto run ignores the joystick and leaves the angular velocity untouched.
            playerRB.MovePosition(playerRB.position + player.forward * Time.deltaTime * forwardSpeed);
            playerAnimation.SetSpeed(1.0f);
        }
        else // "Manual" actions excuted with joystick movement.
        {
            // Both axes within 0.1 count as the dead zone and play idle; x alone beyond 0.1 only
            // turns the player.
            if (Mathf.Abs(joystick.position.y) < 0.1f &&
               Mathf.Abs(joystick.position.x) < 0.1f)
            {
                if (playerAnimation.GetAnimation(playerAnimation.idleBool) == false)
                    playerAnimation.IdleAnimation();
            }
            else if (Mathf.Abs(joystick.position.y) > 0.1f)
            {
                if (playerAnimation.GetAnimation(playerAnimation.locomotionBool) == false)
                    playerAnimation.LocomotionAnimation();

                // Raw y drives the animation speed, so a backward push gives a negative value.
                playerAnimation.SetSpeed(joystick.position.y);

                if (joystick.position.y > 0.1f)
                {
                    playerRB.MovePosition(playerRB.position + player.forward * Time.deltaTime * forwardSpeed * joystick.position.y);
                }
                else if (joystick.position.y < 0.1f)
                {
                    // Here y is below -0.1, so with a positive backwardSpeed the step goes
                    // backward: y = -0.5, backwardSpeed 4 and a 0.02 s step move 0.04 units back.
                    playerRB.MovePosition(playerRB.position + player.forward * Time.deltaTime * backwardSpeed * joystick.position.y);
                }
            }
            // Turning speed scales with x: x = 0.5 and rotationFactor 3 give 1.5 radians per
            // second around y.
            playerRB.angularVelocity = new Vector3(0.0f, joystick.position.x * rotationFactor, 0.0f);
        }
    }

    private void StopLooking()
    {
        lookToggle = false;
    }

    //Triggered by animation.
    public void RunAttack()
    {
        playerAnimation.RunAttackAnimation();
        
        //play attacksound
        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManager.playerSounds.ATTACKSOUND);
			     
        // A bullfighter target wins over a civilian. Only the bullfighter case turns the player
        // toward the target, for 0.4 seconds.
        if (BullFighterController.currentBullFighter == true)
        {
            //Get the enemy's transform
            currentTarget = BullFighterController.currentBullFighter.transform;
            lookToggle = true;
            Invoke("StopLooking", 0.4f);
        }
        else if (NPCCiviliansOriginal.currentCivilian == true)
        {
            //Get the civilians transform
            currentTarget = NPCCiviliansOriginal.currentCivilian.transform;
        }
    }

    //Event triggered within animation. Should not be used outside of animation events.
    public void KillCivilianEvent()
    {
        // Kills the same target RunAttack chose, checking the bullfighter first.
        if (BullFighterController.currentBullFighter == true)
        {
            BullFighterController.currentBullFighter.GetComponent<BullFighterController>().KillBullFighter();
        }
        else if (NPCCiviliansOriginal.currentCivilian == true)
        {
            NPCCiviliansOriginal.currentCivilian.GetComponent<NPCCiviliansOriginal>().DeathCivilian();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        // While the current bullfighter is running, any collision starts an attack; otherwise only
        // Civilian-tagged objects do.
        if (BullFighterController.currentBullFighter == true && BullFighterController.currentBullFighter.GetComponent<BullFighterController>().GetRunStatus() == true)
        {
            RunAttack();
        }
        else if (other.gameObject.CompareTag("Civilian"))
        {
            RunAttack();
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        // Fence and entrance corridor triggers switch to the over-the-shoulder camera until the
        // exit resets it.
        if (obj.CompareTag("Fence")|| obj.CompareTag("EntranceCorridor"))
        {
            SingletonForScripts<CameraPositionController>.Instance.SetOverTheShoulderCamera();
        }
        // Every trigger entered is passed to the challenge manager, not just the camera ones.
        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obj.gameObject);
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Fence")||obj.CompareTag("EntranceCorridor"))
        {
            SingletonForScripts<CameraPositionController>.Instance.ResetCamera();
        }
    }

    public void ForceIdleAnimation()
    {
        playerAnimation.IdleAnimation();
    }

    public void LevelCompleteAnimation()
    {
        playerAnimation.AggressiveAnimation();
    }

    #region Dust Cloud Methods

    public void PlayFrontDustCloud()
    {
        // If the particle system is not assigned, both the dust and the run sound are skipped.
        if (!frontDustCloud)
            return;

        // Range with int bounds excludes 2, so temp is 0 or 1 and the dust plays on about half the
        // calls; Stop then Play restarts it.
        int temp = UnityEngine.Random.Range(0, 2);

        if (playerAnimation.GetSpeed() > 0.5f && temp == 0)
        {
            frontDustCloud.Stop();
            frontDustCloud.Play();
        }

        // The run sound plays above speed 0.5 whether or not the dust coin flip passed.
        if (playerAnimation.GetSpeed() > 0.5f)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManager.playerSounds.RUNSOUND);
        }
    }

    public void PlayBackDustCloud()
    {
        if (!backDustCloud)
            return;

        int temp = UnityEngine.Random.Range(0, 2);

        if (playerAnimation.GetSpeed() > 0.5f && temp == 0)
        {
            backDustCloud.Stop();
            backDustCloud.Play();
        }

        if (playerAnimation.GetSpeed() > 0.5f)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManager.playerSounds.RUNSOUND);
        }
    }

    public void PlayAggressiveFootStanceDust()
    {
        if (!aggressiveFootStanceDust)
            return;

        // This uses the same half chance as the running dust, but the jump sound always plays.
        if (UnityEngine.Random.Range(0, 2).Equals(0))
        {
            aggressiveFootStanceDust.Stop();
            aggressiveFootStanceDust.Play();
        }

        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManager.playerSounds.JUMPSOUND);
    }

    public void PlayWalkSound()
    {
        // Covers speeds below 0.5, while the run sounds need more than 0.5.
        if (playerAnimation.GetSpeed()<0.5f)
        {
            SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManager.playerSounds.WALKSOUND);
        }
    }

    public void PlayMooSound()
    {
    }

    #endregion

    #region Member Variables
    private Transform player;
    private PlayerAnimation playerAnimation;
    private Rigidbody playerRB;
    private EasyMobileJoystick joystick;
    #endregion

    #region Inspector Variables
    /// <summary>
    /// These are set in the Inspector: the forward and backward speeds multiply the joystick's y,
    /// and rotationFactor multiplies its x.
    /// </summary>
    [SerializeField]
    private float forwardSpeed;

    [SerializeField]
    private float backwardSpeed;

    [SerializeField]
    private float rotationFactor;

    [SerializeField]
    private ParticleSystem frontDustCloud;

    [SerializeField]
    private ParticleSystem backDustCloud;

    [SerializeField]
    private ParticleSystem aggressiveFootStanceDust;

    #endregion

    #region Temporary Variables

    private Transform currentTarget;
    private bool lookToggle = false;
    private Touch touch;
    #endregion
}
