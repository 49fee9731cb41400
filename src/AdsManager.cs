using UnityEngine;

/// <summary>
/// Shows the interstitial ads, none once the player has paid to remove them (UserPrefs.isIgnoreAds).
/// It also joins the rewarded videos to their rewards, once for the whole game.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	// SetListeners adds the handlers each time it is called, and each added set grants the reward
	// again, so it is called once only.
	private static bool adListenersSet;

	protected override void Awake()
	{
		base.Awake();
		if (isDuplicate) return;

		if (!adListenersSet)
		{
			adListenersSet = true;
			UnityAdsEventListener.SetListeners();
		}
	}

	public void DisplayAd()
	{
		ShowInterstitial();
	}

	public void ShowMopubAdOnLevelEnd()
	{
		ShowInterstitial();
	}

	// The ad helper has no interstitials, so one shown is logged.
	void ShowInterstitial()
	{
		if (UserPrefs.isIgnoreAds) return;
		Debug.Log("Ad: interstitial");
	}
}
