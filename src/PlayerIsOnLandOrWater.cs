/*
 * Decides whether the player is on land or water from CharacterController contacts. It sends
 * RunActive, WalkActive or SwimActive to the player's own components and shows a water splash.
 * Each frame, Update moves the controller's center toward y 0.5 or 1.001, or holds it at 0.9 after
 * a boat hit. Hitting Water1 disables that collider and sets GoDown. CrocodileJumpOnBeach later
 * re-enables the collider, and water contact resets that object's TriggeredLand and timer.
 */
using UnityEngine;


public class PlayerIsOnLandOrWater : MonoBehaviour
{
	[HideInInspector]
	public bool OnWater;
	bool justOnce;
	bool justOnce2;
	bool GoDown;
	float timer;
	float timerForLand;
	Player PlayerObj;
	CharacterController PlayerController;
	CrocodileJumpOnBeach BeachObject;
	GameObject watereffect;
	EasyMobileJoystick JoysStick;
	[HideInInspector]
	public bool isRun;
	[HideInInspector]
	public bool boatHit;
	MeshCollider Water1;
	bool OneTimeOnly;
	void Awake ()
	{

	}
	void Start ()
	{

		// Both countdowns start at 3; timerForLand then cycles back to 2 after running out.
		timerForLand = timer = 3;
		PlayerObj = GetComponent<Player> ();
		PlayerController = GetComponent<CharacterController> ();
		BeachObject = GameObject.FindObjectOfType<CrocodileJumpOnBeach> ();
		watereffect = transform.Find ("Water Fountain Mod").gameObject;
		JoysStick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
		watereffect.SetActive (false);
		Water1 = GameObject.FindGameObjectWithTag ("Water1").GetComponent<MeshCollider> ();
	}
	/// <summary>
	/// Several Lerps can run in one frame and later ones start from the earlier result, e.g. on
	/// water with Water1 enabled, the center first moves toward 0.5 and then toward 1.001.
	/// </summary>
	void Update ()
	{
		if (!OnWater)
		{
			if (PlayerObj.joystick.position.y > 0.2f || PlayerObj.joystick.position.y < -0.2f)
			{

				timerForLand -= Time.deltaTime;
				if (timerForLand < 0)
				{
					timerForLand = 2;

				}


			}
		}
		if (GoDown && PlayerObj.joystick.position.y > 0.2f && !boatHit)
		{
			// A factor of deltaTime*4 closes about 6.7% of the gap per frame at 60 fps, so the
			// center eases toward the target over roughly a second.
			PlayerController.center = Vector3.Lerp (PlayerController.center, new Vector3 (0, 1.001f, 0.2f), Time.deltaTime * 4);
		}
		if (Water1.enabled && !boatHit)
		{
			GoDown = false;
		
			PlayerController.center = Vector3.Lerp (PlayerController.center, new Vector3 (0, 0.5f, 0.2f), Time.deltaTime * 4);

		}
		if (OnWater&&!boatHit)
		{
			
			PlayerController.center = Vector3.Lerp (PlayerController.center, new Vector3 (0, 1.001f, 0.2f), Time.deltaTime * 4);
		}
		if (!GoDown)
		{
			timer = 2;
		}
		if(boatHit){
			
			// Set directly every frame, so while boatHit holds, the 0.9 height overrides all the
			// Lerps above.
			PlayerController.center=new Vector3(0, 0.9f, 0.2f);
		}
	
	}
	void OnControllerColliderHit (ControllerColliderHit collide)
	{
		// Contacts outside the GAMEPLAY state are ignored entirely.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY)
		{

		
			if (collide.gameObject.CompareTag ("Land"))
			{
				if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 3 || UserPrefs.currentLevel == 4 || UserPrefs.currentLevel == 5)
				{
					// On levels 0 to 5 the first land contact snaps the center to 0.5 once, but
					// only if no water contact has set OneTimeOnly first.
					if (!OneTimeOnly)
					{
						OneTimeOnly = true;
						PlayerController.center = new Vector3 (0, 0.5f, 0.2f);
					}
				}
			
				OnWater = false;
				justOnce = false;
				if (isRun)
				{
					// SendMessage reaches the components on this same object; isRun chooses
					// between running and walking.
					SendMessage ("RunActive");
				}
				else
				{
					SendMessage ("WalkActive");
				}
				watereffect.SetActive (false);
			}
			if (collide.gameObject.CompareTag ("Water"))
			{
				OneTimeOnly = true;
				OnWater = true;
				GoDown = false;
				SendMessage ("SwimActive");

				BeachObject.TriggeredLand = false;
			
			
				BeachObject.timer = 3;


				if (!justOnce)
				{

					justOnce = true;
				}


				// The splash shows only while the joystick has vertical input at the moment of
				// this contact.
				if (JoysStick.position.y != 0)
				{

					watereffect.SetActive (true);
				}
				else
				{
					watereffect.SetActive (false);
				}
			}


			// The !GoDown guard makes only the first contact count until GoDown clears, which
			// happens once Water1 is re-enabled or water is hit.
			if (collide.gameObject.CompareTag ("Water1") && !GoDown)
			{
				GoDown = true;
				
				justOnce = false;
				// With Water1 disabled the controller stops colliding with it, and Update stops
				// pulling the center toward 0.5.
				Water1.enabled = false;
			}


			if (collide.gameObject.CompareTag ("Boat"))
			{
			
			}
		}
	}
	/// <summary>
	/// Ends the fixed 0.9 center height, so Update resumes easing the center.
	/// </summary>
	void BoatHitFalse(){
		boatHit=false;
	}
}
