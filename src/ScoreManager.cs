/*
 * Awards score for a collected object. The object's exact name picks a fixed point value; on a
 * match, the code hides the score display, adds the value to UserPrefs.totalScore, saves it and
 * writes the new total into the label tagged lbl_PointsHUD. Names with no match change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	public static void AddScore(GameObject obj)
	{
		// This lookup runs before any name check, so an active object tagged Manager with a
		// ScoreEventManager must exist even when the name will not match.
		ScoreEventManager eventManager = GameObject.FindWithTag(Tags.manager).GetComponent<ScoreEventManager>();
		
		int scoreValue = 0;
		bool foundItem = false;
		// Comparison is exact and case-sensitive, so a copy that Unity names with a "(Clone)"
		// suffix scores nothing.
		if(obj.name.Equals("Botella"))
		{
			scoreValue = 20;
			foundItem = true;
		}
		else if(obj.name.Equals("bottiglia"))
		{
			scoreValue = 50;
			foundItem = true;
		}
		else if(obj.name.Equals("Bottle"))
		{
			scoreValue = 10;
			foundItem = true;
		}
		else if(obj.name.Equals("WineBottle"))
		{
			scoreValue = 30;
			foundItem = true;
		}
		else if(obj.name.Equals("BowlA"))
		{
			scoreValue = 30;
			foundItem = true;
		}
		else if(obj.name.Equals("DinnerBowl"))
		{
			scoreValue = 100;
			foundItem = true;
		}
		else if(obj.name.Equals("GlassA"))
		{
			scoreValue = 5;
			foundItem = true;
		}
		else if(obj.name.Equals("GlassB"))
		{
			scoreValue = 5;
			foundItem = true;
		}
		else if(obj.name.Equals("Jug"))
		{
			scoreValue = 100;
			foundItem = true;
		}
		else if(obj.name.Equals("Vase"))
		{
			scoreValue = 20;
			foundItem = true;
		}
		else if(obj.name.Equals("VasoA"))
		{
			scoreValue = 40;
			foundItem = true;
		}
		else if(obj.name.Equals("VasoB"))
		{
			scoreValue = 500;
			foundItem = true;
		}
		else if(obj.name.Equals("VasoC"))
		{
			scoreValue = 30;
			foundItem = true;
		}
		else if(obj.name.Equals("Rat"))
		{
			scoreValue = 100;
			foundItem = true;
		}
		
		if(foundItem)
		{
			foundItem = false;
		eventManager.HideScore();
		// For example, a total of 120 becomes 620 for "VasoB", and it is saved before the label
		// shows it.
		UserPrefs.totalScore+=  scoreValue;
		UserPrefs.Save();
		GameObject.FindWithTag("lbl_PointsHUD").GetComponent<Text>().text = (UserPrefs.totalScore).ToString();  
	}
	}
}
