/*
 * Turns trigger-volume entries into static events; triggerID picks the event a volume raises and
 * the tag, NPCBull or Player, it reacts to. Speed-up, gate-close, spawn and attack-tutorial
 * volumes clear their event's listeners after raising it and deactivate themselves. Stadium enter
 * and exit volumes update Variables.locationstatus before raising their events and stay active.
 * ClearAll removes every listener at once.
 */
using UnityEngine;

public class Triggers : MonoBehaviour 
{
	private const int speedUpTriggerID = 0;
	private const int gateCloseID = 1;
	private const int stadiumEnter = 2;
	private const int stadiumExit = 3;
	private const int spawnTrigger = 4;
	private const int attackTutorial = 5;

	public delegate void TriggerEvent();
	public static event TriggerEvent OnSpeedUp;	
	public static event TriggerEvent OnGateClose;
	public static event TriggerEvent OnStadiumEnter;
	public static event TriggerEvent OnStadiumExit;
	public static event TriggerEvent OnSpawnTrigger;
	public static event TriggerEvent OnAttackTutorial;

	[SerializeField]
	private int triggerID;

	private void OnTriggerEnter(Collider obj)
	{
		if(obj.CompareTag ("NPCBull") && triggerID.Equals (speedUpTriggerID))
		{
			// A one-shot volume with no listener stays active, so a bull entering later still
			// fires the event once something subscribes.
			if(OnSpeedUp != null)
			{
				OnSpeedUp();

				ClearEvent(speedUpTriggerID);

				gameObject.SetActive (false);
			}
		}
		else if(obj.CompareTag ("NPCBull") && triggerID.Equals (gateCloseID))
		{
			if(OnGateClose != null)
			{
				OnGateClose();

				ClearEvent(gateCloseID);

				gameObject.SetActive (false);
			}
		}
		else if(obj.CompareTag ("Player") && triggerID.Equals (stadiumEnter))
		{
			// The status is written even when nothing listens, so a component that starts later
			// can read it.
			Variables.locationstatus = Variables.LocationStatus.INSIDE_STADIUM;
			
			if(OnStadiumEnter != null)
			{
				OnStadiumEnter();
			}
		}
		else if(obj.CompareTag ("Player") && triggerID.Equals (stadiumExit))
		{
			Variables.locationstatus = Variables.LocationStatus.OUTSIDE_STADIUM;
			
			if(OnStadiumExit != null)
			{
				OnStadiumExit();
			}
		}
		else if(obj.CompareTag ("Player") && triggerID.Equals (spawnTrigger))
		{
			if(OnSpawnTrigger != null)
			{
				OnSpawnTrigger();

				OnSpawnTrigger = null;

				gameObject.SetActive (false);
			}
		}
		else if(obj.CompareTag ("Player") && triggerID.Equals (attackTutorial))
		{
			// The callout shows only on level 0 and needs an object tagged "Tutorial"; a subscribed
			// listener shows it itself.
			if(UserPrefs.currentLevel.Equals(0) && OnAttackTutorial == null)
			{
				GameObject.FindWithTag ("Tutorial").GetComponent<TutorialController>().ShowCallout();
			}

			if(OnAttackTutorial != null)
			{
				OnAttackTutorial();

				OnAttackTutorial = null;
			}
			
			// Unlike the other one-shot volumes, this one deactivates whether or not anything
			// listened.
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Only the two bull-triggered IDs are handled; any other ID does nothing.
	/// </summary>
	private void ClearEvent(int eventID)
	{
		if(eventID.Equals (speedUpTriggerID))
		{
			OnSpeedUp = null;
		}
		else if(eventID.Equals (gateCloseID))
		{
			OnGateClose = null;
		}
	}

	public static void ClearAll()
	{
		OnSpeedUp = null;
		OnGateClose = null;
		OnStadiumExit = null;
		OnStadiumEnter = null;
		OnSpawnTrigger = null;
		OnAttackTutorial = null;
		// The next level starts outside the stadium's flashes, as the first one does.
		Variables.locationstatus = Variables.LocationStatus.INSIDE_STADIUM;
	}
}
