/*
 * Shows how many missions are left, turns music back on when the sound preference is set, and
 * after five seconds fades the attached CanvasGroup to transparent over six seconds. The delayed
 * Invoke only raises a flag, and Update starts the fade coroutine once, clearing the flag in the
 * same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MissionObjectiveController : MonoBehaviour
{
	public Text mission_objective_text;
	private bool startFade = false;
	private CanvasGroup canvasGroup;

	private void Start () {

		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		
		if(Variables.currentMissionCount == 1){
			mission_objective_text.text = Variables.currentMissionCount.ToString()+" left";
		}
		else{
			mission_objective_text.text = Variables.currentMissionCount.ToString() + " left";
		}
		canvasGroup = GetComponent<CanvasGroup>();
		Invoke("setStartFade",5.0f);
	}

	void Update(){
		if(startFade){
			startFade = false;
			StartCoroutine(FadeTo(0.0f,6.0f));
		}
	}

	private void setStartFade(){
		startFade = true;
	}

	private IEnumerator FadeTo(float aValue, float aTime)
	{
		float t = 0f;
		// The starting alpha is read once, so the fade is a straight line from it to aValue.
		float alpha = canvasGroup.alpha;
		while (t < 1f)
		{
			canvasGroup.alpha = Mathf.Lerp(alpha, aValue,t);
			yield return null;
			// With aTime 6 at 60 frames per second, t grows about 0.0028 per frame and reaches 1
			// after roughly 360 frames.
			t += Time.deltaTime / aTime;
		}
	}
}
