/*
 * Makes a challenge-area marker bob up and down. When the player enters its trigger while no
 * challenge is on and no quest panel is open, it stores the marker's area number in
 * Variables.areaID and opens the quest-pick panel from Resources. Leaving the trigger removes any
 * open panel 2.5 seconds later.
 */
using UnityEngine;

public class ChallengeAreasController : MonoBehaviour 
{
	private const string challengeArea1 = "ChallengeArea1";
	private const string challengeArea2 = "ChallengeArea2";
	private const string challengeArea3 = "ChallengeArea3";
	private const string challengeArea4 = "ChallengeArea4";
	private const string challengeArea5 = "ChallengeArea5";		
	private const string challengeArea9 = "ChallengeArea9";		

	private const string questPickPanel = "uGUIMenus/QuestPickPanel";

	private Transform challengeTransform;
	private float translationFactor;
	private float oscillationAmplitude;
	private int areaID;

	private void Awake()
	{
		challengeTransform = transform;
		oscillationAmplitude = 0.001f;
		translationFactor = 2f;


		// The area number comes from the object's name: ChallengeArea9 gives 9, and an unlisted
		// name leaves areaID at 0, the same as ChallengeArea1.
		if(gameObject.name.Equals(challengeArea1))
		{
			areaID = 0;
		}
		else if(gameObject.name.Equals(challengeArea2))
		{
			areaID = 1;
		}
		else if(gameObject.name.Equals(challengeArea3))
		{
			areaID = 2;
		}
		else if(gameObject.name.Equals(challengeArea4))
		{
			areaID = 3;
		}
		else if(gameObject.name.Equals(challengeArea5))
		{
			areaID = 4;
		}
		else if(gameObject.name.Equals(challengeArea9))
		{
			areaID = 9;
		}
	}
	
	private void LateUpdate()
	{
		// Each frame adds 0.001·cos(2t) and the step is not scaled by frame time, so at 60 frames
		// a second the height follows roughly 0.03·sin(2t), with a period of about 3.1 s.
		challengeTransform.Translate (0f, oscillationAmplitude*Mathf.Cos (Time.time*translationFactor), 0f);
	}

	private void OnTriggerEnter(Collider obj)
	{
		if(obj.CompareTag ("Player") && GameObject.FindWithTag ("QuestPickPanel") == null && !Variables.isChallengeOn)
		{
			Variables.areaID = areaID;
			Instantiate (Resources.Load(questPickPanel));
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		Invoke ("DestroyPanel", 2.5f);
	}

	private void DestroyPanel()
	{
		GameObject questPickPanel = GameObject.FindWithTag ("QuestPickPanel");

		if (questPickPanel != null)
		{
			Destroy (questPickPanel);
		}
	}
}
