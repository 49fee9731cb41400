using UnityEngine;

/// <summary>
/// Unlock popup buttons: play a rewarded video with the mode-unlock flag set for the ad listener,
/// or close the popup.
/// </summary>
public class SelectionModeUnlock : MonoBehaviour {

	public void OnBtnVideo()
	{
		Variables.unlockModeByVideo = true;
		UnityAdsHelper.ShowAd("rewardedVideoZone");
	}

	public void OnBtnCancel()
	{
		Destroy(GameObject.FindGameObjectWithTag("SelectionModeUnlock"));
		
	}
}
