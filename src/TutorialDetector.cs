using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the first level, shows the attack prompt for one second when prey first enters the trigger.
/// </summary>
public class TutorialDetector : MonoBehaviour
{
	Image AttackButtonImage;
	Text t;
	int i;

	void Awake ()
	{
		i = 0;

		FindObjectOfType<Radar>().enabled = false;
		// Radar stays off for the first 3 seconds; a Radar must exist in the scene.
		Invoke ("EnableRadar",3);
		if (UserPrefs.currentLevel == 0) {
			AttackButtonImage = GameObject.Find ("AttackNowImage").GetComponent <Image> ();
			t = GameObject.Find ("AttackNowText").GetComponent <Text> ();
		}
	}
	void EnableRadar()
	{
		FindObjectOfType<Radar>().enabled = true;
	}

	void OnTriggerEnter (Collider collide)
	{
		// i stays at 1 after the first prompt, so the prompt shows only once.
		if (UserPrefs.currentLevel == 0 && i == 0) {
			if (collide.gameObject.CompareTag ("Enemy") || collide.gameObject.CompareTag("Animal")) {
				i++;
				AttackButtonImage.enabled = true;
				t.enabled = true;
				Invoke ("DisableNow", 1f);
			}
		}
	}

	void DisableNow ()
	{
		AttackButtonImage.enabled = false;
		t.enabled = false;
	}
}
