/*
 * Sets up the tutorial popups for the current level at load. JoystickPopup stays only on level 0
 * and ChaseToKill only on level 1. On level 1 the ChaseToKill popup stays active but hidden until
 * the first Enemy enters this trigger; then it shows "Chase To Kill" and logs one design event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TutorialTrigger : MonoBehaviour
{
	bool check;
	GameObject ChasePopup;

	// Use this for initialization
	void Awake ()
	{
		if (UserPrefs.currentLevel != 0)
		{
			// GameObject.Find returns only active objects, so both popups must be active when the
			// scene loads.
			GameObject.Find ("JoystickPopup").SetActive (false);
			
		}
		
		if (UserPrefs.currentLevel != 1)
		{
			
			GameObject.Find ("ChaseToKill").SetActive (false);
		}
		if(UserPrefs.currentLevel==1){
		
		
	    // Kept active but blank, so the later OnTriggerEnter can still reach it through this
	    // reference.
	    ChasePopup=GameObject.Find("ChaseToKill");
			ChasePopup.GetComponent<Image>().enabled=false;
			ChasePopup.transform.GetChild(0).GetComponent<Text>().text=string.Empty;
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag ("Enemy")&&UserPrefs.currentLevel==1&&!check)
		{
			// The check flag makes the popup and analytics event fire only on the first Enemy
			// entry.
			check = true;
			
			ChasePopup.GetComponent<Image> ().enabled = true;
			ChasePopup.transform.GetChild (0).GetComponent<Text> ().text = "Chase To Kill";
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:ChaseEnabled");
			
		}
	
	}
}
