/*
 * Disables the scene's Radar for the first three seconds. On level 0, it shows the attack prompt
 * image and text for one second the first time an Enemy or Animal enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialDetector : MonoBehaviour
{
	Image AttackButtonImage;
	Text attackNowText;
	int promptsShown;

	void Awake ()
	{
		promptsShown = 0;

		FindObjectOfType<Radar>().enabled = false;
		Invoke ("EnableRadar",3);
		if (UserPrefs.currentLevel == 0) {
			// These UI references are looked up only on level 0, and OnTriggerEnter and DisableNow
			// use them only on that level.
			AttackButtonImage = GameObject.Find ("AttackNowImage").GetComponent <Image> ();
			attackNowText = GameObject.Find ("AttackNowText").GetComponent <Text> ();
		}
	}
	void EnableRadar()
	{
		FindObjectOfType<Radar>().enabled = true;
	}

	void OnTriggerEnter (Collider collide)
	{
		// promptsShown stays at 1 after the first prompt, so the prompt shows only once.
		if (UserPrefs.currentLevel == 0 && promptsShown == 0) {
			if (collide.gameObject.CompareTag ("Enemy") || collide.gameObject.CompareTag("Animal")) {
				promptsShown++;
				AttackButtonImage.enabled = true;
				attackNowText.enabled = true;
				Invoke ("DisableNow", 1f);
			}
		}
	}

	void DisableNow ()
	{
		AttackButtonImage.enabled = false;
		attackNowText.enabled = false;
	}
}
