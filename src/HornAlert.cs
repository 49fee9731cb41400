/*
 * When a Car enters this trigger, it plays the main camera's audio if the audio is idle, missions
 * remain, sound is on and the game is not paused. Any entry while paused, or with zero missions,
 * stops the audio.
 */
using UnityEngine;

public class HornAlert : MonoBehaviour
{
	AudioSource source;
	public static bool gamePaused;

	void Start ()
	{
		source = Camera.main.GetComponent <AudioSource> ();

	}

	void OnTriggerEnter (Collider collide)
	{
		if (collide.CompareTag ("Car") && !source.isPlaying && Variables.currentMissionCount > 0 && UserPrefs.isSound && !gamePaused) {
			source.Play ();
		}
		if (gamePaused) {
			source.Stop ();
		}
		if (Variables.currentMissionCount == 0) {
			source.Stop ();
		}
	}
}
