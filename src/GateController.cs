/*
 * Opens and closes a pair of doors by turning them between 0 and ±90 degrees about local Y. Awake
 * sets the starting pose from isOpen without animation, and a gate with ID 2 also opens when the
 * start cinematic ends. An interactable gate animates when the player enters its trigger, and
 * closes once the last NPC bull passes. isOpen is only read, so it describes the starting pose
 * rather than the current one.
 */
using UnityEngine;
using System.Collections;

public class GateController : MonoBehaviour 
{
	private const int originalGate = 0;
	private const int roadGate = 1;
	private const int gunFireGate = 2;

	[SerializeField]
	private int gateID;

	[SerializeField]
	private Collider gateCollider;

	[SerializeField]
	private Transform door1;

	[SerializeField]
	private Transform door2;

	[SerializeField]
	private bool isOpen;
	
	[SerializeField]
	private bool isInteractable;

	private int npcBullsCount;

	private void Awake()
	{
		if(gateID.Equals (gunFireGate))
		{
			CinematicStarter.OnEndOfStartCinematic += GateOpenOnFire;
		}

		npcBullsCount = 0;
		
		if(isOpen)
		{
			InstantOpen();
		}
		else
		{
			InstantClose();
		}
	}

	private void GateCloseEvent()
	{
		StartCoroutine(GateClose());
	}

	private IEnumerator GateClose()
	{
		Vector3 door1OpenRotation = new Vector3(0f, 90f, 0f);
		Vector3 door2OpenRotation = new Vector3(0f, -90f, 0f);
		Vector3 door1CloseRotation = Vector3.zero;
		Vector3 door2CloseRotation = Vector3.zero;
		float lerpRatio = 0f;

		while (lerpRatio < 1f) 
		{	
			// The ratio rises by twice the elapsed time per step, so the swing lasts about half a
			// second; a final ratio above 1 is clamped by Lerp.
			lerpRatio += (Time.deltaTime*2f);
			door1.localEulerAngles = Vector3.Lerp(door1OpenRotation,door1CloseRotation, lerpRatio);
			door2.localEulerAngles = Vector3.Lerp(door2OpenRotation,door2CloseRotation, lerpRatio);
			yield return new WaitForFixedUpdate();
		}
	}

	private IEnumerator GateOpen()
	{
		Vector3 door1OpenRotation = new Vector3(0f, 90f, 0f);
		Vector3 door2OpenRotation = new Vector3(0f, -90f, 0f);
		Vector3 door1CloseRotation = Vector3.zero;
		Vector3 door2CloseRotation = Vector3.zero;
		float lerpRatio = 1f;
		
		while (lerpRatio > 0f) 
		{	
			lerpRatio -= (Time.deltaTime*2f);
			door1.localEulerAngles = Vector3.Lerp(door1OpenRotation,door1CloseRotation, lerpRatio);
			door2.localEulerAngles = Vector3.Lerp(door2OpenRotation,door2CloseRotation, lerpRatio);
			yield return new WaitForFixedUpdate();
		}
	}

	private void InstantOpen()
	{
		Vector3 door1OpenRotation = new Vector3(0f, 90f, 0f);
		Vector3 door2OpenRotation = new Vector3(0f, -90f, 0f);

		door1.localEulerAngles = door1OpenRotation;
		door2.localEulerAngles = door2OpenRotation;
	}

	private void InstantClose()
	{
		Vector3 door1CloseRotation = Vector3.zero;
		Vector3 door2CloseRotation = Vector3.zero;
		
		door1.localEulerAngles = door1CloseRotation;
		door2.localEulerAngles = door2CloseRotation;
	}

	private void GateOpenOnFire()
	{
		if(gateID.Equals (gunFireGate))
		{
			StartCoroutine(GateOpen());
		}
	}

	private void OnTriggerEnter(Collider obj)
	{
		if(!isInteractable)
		{
			return;
		}

		if(obj.CompareTag ("Player"))
		{
			// Turning off the collider stops later trigger events, so the player can move this
			// gate only once.
			gateCollider.enabled = false;

				if(isOpen)
				{
					StartCoroutine (GateClose ());
				}
				else
				{
					StartCoroutine (GateOpen ());
				}
		}
		else if(obj.CompareTag ("NPCBull"))
		{
			// Counts bulls until the last one. With totalNPCBulls at 3, the first two entries only
			// count, and the third closes the gate if it started open.
			if(npcBullsCount < Variables.totalNPCBulls-1)
			{
				npcBullsCount++;
			}
			else if(isOpen)
			{
				gateCollider.enabled = false;

				StartCoroutine (GateClose ());
			}
		}

	}
}
