using UnityEngine;

/// <summary>
/// Values shared by the scripts for the current run; nothing here is saved. Reset puts the values
/// of a level run back to their start values when the player leaves the level.
/// </summary>
public static class Variables
{
	public enum LocationStatus
	{
		INSIDE_STADIUM,
		OUTSIDE_STADIUM
	}

	// Sizes of the menu's lists: one cat a name, and one entry a price for hats, glasses, shoes.
	public static int totalCats = Constants.catNames.Length;
	public static int totalHats = Constants.hatPriceCoins.Length;
	public static int totalGlasses = Constants.glassesPriceCoins.Length;
	public static int totalShoes = Constants.shoesPriceCoins.Length;

	// The level run.
	public static int currentChallengeArea = 0;
	public static int currentMissionCount = 0;
	public static int selectedChallengeID = 0;
	public static int areaID = 0;
	public static int totalNPCBulls = 0;
	public static float cameraDistance = 0f;
	public static bool isPaused = false;
	public static bool isLevelComplete = false;
	public static bool isLevelFail = false;
	public static bool isQTEEnabled = false;
	public static bool isAttack = false;
	public static bool isChallengeOn = false;
	public static bool isChallenge1On = false;
	public static bool isChallenge2On = false;
	public static bool isChallenge3On = false;
	public static bool isChallenge4On = false;
	public static bool isChallenge5On = false;
	public static bool isChallenge6On = false;
	public static bool challengeState = false;
	public static bool questSuccessful = false;
	public static bool hintActive = false;
	public static LocationStatus locationstatus = LocationStatus.INSIDE_STADIUM;

	// The session: kept across levels.
	public static int rateCount = 0;
	public static bool neverRateUs = false;
	public static int currentPackageCoins = 0;
	public static int currentPackageGems = 0;
	public static bool isHatOn = false;
	public static bool isGlassesOn = false;
	public static bool isShoesOn = false;
	// Set before a rewarded video, cleared when its reward is granted.
	public static bool unlockModeByVideo = false;
	public static bool unlockLevelByVideo = false;
	public static bool isPlayerUnlock = false;
	public static bool isCoinReward = false;
	public static bool isBtnRestoreSource = false;
	public static bool RestorePurchases = false;
	public static bool EnableRestore = false;

	public static void Reset()
	{
		currentChallengeArea = 0;
		currentMissionCount = 0;
		selectedChallengeID = 0;
		areaID = 0;
		totalNPCBulls = 0;
		cameraDistance = 0f;
		isPaused = false;
		isLevelComplete = false;
		isLevelFail = false;
		isQTEEnabled = false;
		isAttack = false;
		isChallengeOn = false;
		isChallenge1On = false;
		isChallenge2On = false;
		isChallenge3On = false;
		isChallenge4On = false;
		isChallenge5On = false;
		isChallenge6On = false;
		challengeState = false;
		questSuccessful = false;
		hintActive = false;
		locationstatus = LocationStatus.INSIDE_STADIUM;
	}
}
