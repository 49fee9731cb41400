/*
 * Runs a three-wolf picker. Clicking a wolf that is not in front saves it as the player and walks
 * it to the view point. The old front wolf walks out past the camera, jumps to its respawn point,
 * and walks back to its slot. iTween completion callbacks and timed Invokes chain these steps and
 * reset wolfInFront and isLocomotive, which block new picks until both walks end. Setting
 * backToMainMenu makes every callback do nothing.
 */
using UnityEngine;
using System.Collections;


public class WolfSelectionScript : MonoBehaviour 
{
	public GameObject camViewPos, camPos;
	/// <summary>
	/// Indexed like Wolves: RespawnPositions is where a leaving wolf reappears, and WolfPositions
	/// is its resting slot.
	/// </summary>
	public GameObject[] RespawnPositions, WolfPositions;
	public bool initialized;
	/// <summary>
	/// Filled in Start from the names Wolf_1 to Wolf_3, so index n is wolf n+1, the same number
	/// stored in UserPrefs.playerID.
	/// </summary>
	GameObject[] Wolves;
	int currWolf, prevWolf;
	GameObject wolfObject;
	Hashtable iTweenArgs;
	bool wolfInFront = false, isLocomotive = false;
	CanvasGroup unlockCG, lockCG;
	public static WolfSelectionScript instance;
	public bool backToMainMenu;
	GameObject smokeEffect;

	void Awake()
	{
		if(instance == null)
		{
			// Only the first instance is kept; later ones leave it unchanged.
			instance = this;
		}

		Wolves = new GameObject[3];
	}

	void Start () 
	{
		backToMainMenu = false;
		smokeEffect = (GameObject)Resources.Load("Effects/WolfSelectionSmokeEffect");
		Wolves[0] = GameObject.Find("Wolf_1");
		Wolves[1] = GameObject.Find("Wolf_2");
		Wolves[2] = GameObject.Find("Wolf_3");
	}

	/// <summary>
	/// Needs Start to have filled Wolves; puts every wolf in its slot, then moves the saved
	/// player's wolf to the view point.
	/// </summary>
	public void Init()
	{
		Wolves[0].transform.position = WolfPositions[0].transform.position;
		Wolves[1].transform.position = WolfPositions[1].transform.position;
		Wolves[2].transform.position = WolfPositions[2].transform.position;
		Wolves[UserPrefs.playerID].transform.position = camViewPos.transform.position;
		currWolf = UserPrefs.playerID;
		prevWolf = 0;
		wolfInFront = true;
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit))
			{
				GameObject hitPlayer = hit.collider.gameObject;

				if(hitPlayer.CompareTag("Player"))
				{
					if(wolfInFront == true)
					{
						// A click on the wolf already in front, or a click while the previous wolf
						// is still walking, does nothing.
						if(hitPlayer.name.Equals(Wolves[currWolf].name) || isLocomotive == true)
						{
							return;
						}

						wolfObject = hitPlayer;
						wolfInFront = false;

						// prevWolf must be set before MoveOutOfFocus, which moves
						// Wolves[prevWolf].
						prevWolf = currWolf;

						MoveOutOfFocus();

						// Maps the clicked name to its index, for example Wolf_2 gives 1.
						switch(wolfObject.name)
						{
							case "Wolf_1":
							currWolf = 0;
							break;

							case "Wolf_2":
							currWolf = 1;
							break;

							case "Wolf_3":
							currWolf = 2;
							break;
						}

						UserPrefs.playerID = currWolf;
						UserPrefs.Save();

						GameObject selectionMenu = GameObject.FindWithTag("PlayerSelectionMenu");

						if(selectionMenu != null)
						{
							selectionMenu.GetComponent<PlayerSelectionListener>().SetStats(currWolf);
						}

						iTweenArgs = new Hashtable();
						// The walk to the view point takes four seconds; InFront then sets
						// wolfInFront so another pick is allowed.
						iTweenArgs.Add("time", 4);
						iTweenArgs.Add("position", camViewPos.transform.position);
						iTweenArgs.Add("oncompletetarget", gameObject);
						iTweenArgs.Add("oncomplete", "InFront");
						iTween.MoveTo(wolfObject, iTweenArgs);

						Animator anim = wolfObject.GetComponent<Animator>();
						anim.SetBool("IsIdle", false);
						anim.SetBool("IsLocomotion", true);

						// Only wolf 0 gets Speed set to 1.
						if(currWolf == 0)
						{
							anim.SetFloat ("Speed", 1.0f);
						}

						// The walk animation stops after 1.5 seconds, while the move itself lasts
						// 4.
						Invoke("stopPlayer",1.5f);
					}
				}
			}
		}
	}

	void stopPlayer()
	{
		if(backToMainMenu == false)
		{
			Animator anim = wolfObject.GetComponent<Animator>();
			anim.SetBool("IsIdle", true);
			anim.SetBool("IsLocomotion", false);
		}
	}

	void stopPrevPlayer()
	{
		if(backToMainMenu == false)
		{
			Animator anim = Wolves[prevWolf].GetComponent<Animator>();
			anim.SetBool("IsIdle", true);
			anim.SetBool("IsLocomotion", false);
		}
	}

	void MoveOutOfFocus()
	{
		if(backToMainMenu == false)
		{
			Animator anim = Wolves[prevWolf].GetComponent<Animator>();
			anim.SetBool("IsIdle", false);
			anim.SetBool("IsLocomotion", true);

			if(prevWolf == 0)
			{
				anim.SetFloat ("Speed", 1.0f);
			}

			iTweenArgs = new Hashtable();

			Vector3 pos = Wolves[prevWolf].transform.position;
			// Keeps x and y and sends the wolf to 5 less than camPos on z; for example, camPos z
			// of 10 gives a target z of 5.
			pos.z = camPos.transform.position.z - 5.0f;
			
			iTweenArgs.Add("time", 2);
			iTweenArgs.Add("position", pos);
			iTweenArgs.Add("oncomplete", "MoveToOriginalPosition");
			iTweenArgs.Add("oncompletetarget", gameObject);
			iTween.MoveTo(Wolves[prevWolf], iTweenArgs);

			// Stays true until NotLocomotive runs after the return walk, about four seconds later
			// (2 out plus 2 back).
			isLocomotive = true;	
		}
	}

	/// <summary>
	/// Jumps the leaving wolf to its respawn point, then walks it back to its slot over two
	/// seconds; the smoke delay depends on which wolf it is.
	/// </summary>
	void MoveToOriginalPosition()
	{
		if(backToMainMenu == false)
		{

			Wolves[prevWolf].transform.position = RespawnPositions[prevWolf].transform.position;

			if(prevWolf == 0)
			{
				Invoke ("showSmoke", 0.25f);
			}
			else if(prevWolf == 1)
			{
				Invoke ("showSmoke", 0.15f);
			}
			else
			{
				Invoke ("showSmoke", 0.2f);
			}
			

			iTweenArgs = new Hashtable();

			iTweenArgs.Add("time", 2);
			iTweenArgs.Add("position", WolfPositions[prevWolf].transform.position);
			iTweenArgs.Add("oncompletetarget", gameObject);
			iTweenArgs.Add("oncomplete", "NotLocomotive");
			iTween.MoveTo(Wolves[prevWolf], iTweenArgs);

			// Idle returns after 1.5 seconds of the 2-second walk back.
			Invoke("stopPrevPlayer",1.5f);
		}
	}

	void showSmoke()
	{
		if(backToMainMenu == false)
		{
			// The smoke appears wherever the returning wolf is at that moment, partway along its
			// walk back.
			Instantiate(smokeEffect, Wolves[prevWolf].transform.position, smokeEffect.transform.rotation);
		}
	}

	void NotLocomotive()
	{
		if(backToMainMenu == false)
		{
			isLocomotive = false;
		}
	}

	void InFront()
	{
		if(backToMainMenu == false)
		{
			wolfInFront = true;
		}
	}
}
