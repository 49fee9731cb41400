/*
 * Moves the player character from a mobile joystick. Callers run InitializeJoystick and
 * InitializeComponents first, then NavigatePlayer, whose motion is scaled by Time.deltaTime.
 * NavigatePlayer reads the stick while a mission is active, maps forward tilt to one of three
 * speed bands with a matching animator MovementFactor and background volume, and moves the
 * CharacterController along the facing direction while turning by horizontal tilt. In level 0 it
 * also hides the joystick tutorial popup on the first input. RunActive, WalkActive and SwimActive
 * switch the animator's movement bools.
 */
using System.Diagnostics;
using Debug=UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	
	[HideInInspector]
	public EasyMobileJoystick joystick;
	
	protected EventHandler eventHandler;
	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	
	private float swimSpeed;
	private Vector3 moveDirection = Vector3.zero;
	private Vector3 restrictedRotationY;
	private Vector3 eulerAngles;
	private PlayerController control;
	private NPCDetector Dectect;
	private GameObject TutorialPopup;
	private bool isJoystickTutorialPopupAppeared;
	
	
	/// <summary>
	/// Defaults only; NavigatePlayer's speed bands reassign moveSpeed, and Gravity is subtracted
	/// from the vertical velocity on each move.
	/// </summary>
	float moveSpeed = 10;
	float turnSpeed = 65;
	float Gravity = 200;
	protected Animator anim;
	
	private float x,y;
	
	public void InitializeJoystick()
	{
		anim = GetComponent<Animator>();
		x = y = 0;
		
		joystick =GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		TutorialPopup = GameObject.Find("JoystickPopup");
		
		// The tutorial popup stays active only in level 0, where NavigatePlayer hides it on the
		// first non-zero stick input.
		if(UserPrefs.currentLevel != 0)
		{
			TutorialPopup.SetActive(false);
		}
		
		isJoystickTutorialPopupAppeared = false;
	}
	
	// Use this for initialization
	public void InitializeComponents () {
		
		Dectect = FindObjectOfType<NPCDetector>();
		control = FindObjectOfType<PlayerController>();
		playerObject = this.gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();
		playerAnimation = new PlayerAnimation( GetComponent<Animator>());
		controller = GetComponent<CharacterController>();
		
		
	}
	
	public void IntializeParamters(float speed){
		
		swimSpeed = speed;
		
		turnSpeed = 65;
	}
	
	public void NavigatePlayer () {
		
		// A mission count of 0 freezes input: the stick is ignored, so y is 0 and the character
		// idles.
		if(Variables.currentMissionCount ==0)SingeltonBase<SoundManager>.Instance.stopRunSound();
		
		if (Variables.currentMissionCount > 0)
		{
			x = joystick.position.x;
			y = joystick.position.y;
		}
		else
		{
			x = y = 0;
		}
		
		// The flag flips to true on the first input, so the popup is hidden and the attack prompt
		// shown only once.
		if(UserPrefs.currentLevel == 0 && !isJoystickTutorialPopupAppeared)
		{
			if(x!=0 || y!=0)
			{
				isJoystickTutorialPopupAppeared =true;
				TutorialPopup.SetActive(false);

				GameObject.Find ("AttackNowImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("AttackNowText").GetComponent<Text> ().enabled = true;
			}
		}
		
		// Forward bands: y below 0.4 gives moveSpeed 8 and factor 0.33, 0.4 up to 0.8 gives 10 and
		// 0.66, and 0.8 or more gives 12 and 1. For example, y 0.5 picks 10, and the move below
		// gives 0.5 × 10 = 5 units per second forward.
		if(y > 0)  // Up
		{
			if(y < 0.4f )
			{
				SingeltonBase<SoundManager>.Instance.stopRunSound();
				SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume =0.71f;
				
				// While the cougar detector's stealth is active, the animator speed and moveSpeed
				// are left as they were, so the previous speed carries over.
				if (GameObject.FindGameObjectWithTag("CougarDetect").GetComponent<NPCDetectorCougarEdition>().isStealthActive)
				{
				}
				else
				{
					GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1;
					moveSpeed = 8 ;
				}
				anim.SetFloat("MovementFactor" , 0.33f  );
				anim.SetBool("IsMove" , true );
				
				
			}
			else if(y >= 0.4f && y < 0.8f)
			{
				if(anim.GetCurrentAnimatorStateInfo (0).IsName ("MovementBlendTree"))
				{
					SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume =0.45f;
				}
				moveSpeed = 10 ;
				anim.SetFloat("MovementFactor" ,0.66f  );
				anim.SetBool("IsMove" , true );
			}
			else
			{
				if(anim.GetCurrentAnimatorStateInfo (0).IsName ("MovementBlendTree"))
				{
					SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume =0.45f;
				}
				
				if (GameObject.FindGameObjectWithTag("CougarDetect").GetComponent<NPCDetectorCougarEdition>().isStealthActive)
				{
					
				}
				else
				{
					GameObject.FindWithTag("Player").GetComponent<Animator>().speed = 1;
					moveSpeed = 12;
				}
				
				anim.SetFloat("MovementFactor" , 1f );
				anim.SetBool("IsMove" , true );
			}
		}
		else if(y < 0 ) // Down
		{
			// Backward input passes the negative y as MovementFactor and uses a fixed speed of
			// 2.5, so y -1 moves back at 2.5 units per second.
			anim.SetFloat("MovementFactor" , y );
			anim.SetBool("IsMove" , true );
			moveSpeed = 2.5f;
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume =0.45f;
		}
		else if(y==0)
		{
			anim.SetFloat("MovementFactor" , y );
			anim.SetBool("IsMove" , false );
			moveSpeed = 0;
			SingeltonBase<SoundManager>.Instance.stopRunSound();
		}
		
		// Movement is along local forward only; x never translates and only rotates below. Gravity
		// is a fresh downward velocity of Gravity × deltaTime on each call, not an accumulated
		// fall speed.
		moveDirection = new Vector3(0 , 0 , y);
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection*= moveSpeed;
		moveDirection.y-=Gravity * Time.deltaTime;
		
		// No movement or turning happens while either attack bool is set, or while |y| is 0.01 or
		// less, so x alone cannot turn the character on the spot.
		if( (!anim.GetBool("NormalAttack") ) && ( !anim.GetBool("Attack") ) )
		{
			if(y > 0.01f || y < -0.01f)
			{
				controller.Move(moveDirection * Time.deltaTime);
				transform.Rotate(0 , x * turnSpeed * Time.deltaTime  , 0 );
			}
		}
		
	}
	
	private void restartGamePlay()
	{
		Application.LoadLevel("Angry_Bull_env");
	}

	// Receivers of PlayerIsOnLandOrWater's messages: each switches the Animator to one movement.
	public void RunActive() { SetMovement("Run"); }
	public void WalkActive() { SetMovement("Walk"); }
	public void SwimActive() { SetMovement("Swim"); }

	/// <summary>
	/// Exactly one of the three bools ends up true; an unknown name clears all three.
	/// </summary>
	void SetMovement(string movement)
	{
		Animator animator = GetComponent<Animator>();
		foreach (string m in new[] { "Run", "Walk", "Swim" })
		{
			animator.SetBool(m, m == movement);
		}
	}
}
