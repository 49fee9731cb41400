using UnityEngine;

/// <summary>
/// Turns ad results into rewards. SetListeners hooks three static handlers to UnityAdsHelper
/// events. When an ad finishes, each reward whose Variables flag was set before the ad is granted
/// through RewardManager, and that flag is cleared. A failed ad opens a no-more-ads popup, and a
/// skipped ad puts the game back in its previous state.
/// </summary>
public class UnityAdsEventListener : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad (gameObject);
	}
		
	public static void SetListeners(){
		UnityAdsHelper.onFinished += OnAdFinished;
		UnityAdsHelper.onFailed += OnAdFailed;
		UnityAdsHelper.onSkipped += OnAdSkipped;
	}
	
	private static void OnAdFinished(){

		// The flags are checked separately, so when several are set together each one is granted,
		// in this order.
		if(Variables.unlockLevelByVideo)
		{
			SingletonForScripts<RewardManager>.Instance.AdBasedUnlockLevel();
			Variables.unlockLevelByVideo=false;
		}
		if(Variables.isPlayerUnlock)
		{
			SingletonForScripts<RewardManager>.Instance.PlayerUnlockAd();
			Variables.isPlayerUnlock=false;
		}
		if(Variables.isCoinReward)
		{
			SingletonForScripts<RewardManager>.Instance.CoinsRewardOnAd();
			Variables.isCoinReward=false;
		}
		if(Variables.unlockModeByVideo)
		{
			SingletonForScripts<RewardManager>.Instance.ModeUnlockAd();
			Variables.unlockModeByVideo=false;
		}
	}

	private static void OnAdFailed() {
		// No video could be shown: the no-more-ads popup tells so.
		Instantiate(Resources.Load("uGUIMenus/NoMoreAds"));
	}
	/// <summary>
	/// Nothing is granted on skip, and any reward flags stay set.
	/// </summary>
	private static void OnAdSkipped() {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
	}
			
	
	
}
