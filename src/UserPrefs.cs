using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's saved progress and settings. Load reads them from PlayerPrefs, falling back to the
/// first-run values for anything never saved; Save writes them all and flushes PlayerPrefs to disk.
/// Arrays are saved as one comma-joined string, catData as the JSON of a CatSerializer.
/// </summary>
public static class UserPrefs
{
	// One entry an episode: the food table has one row an episode, and the level listeners move
	// on to a next episode only while currentEpisode is below the arrays' length.
	static readonly int totalEpisodes = Constants.totalFoodPerLevel.GetLength(0);

	// Levels are 0-based (0..17, 18 is free mode); episodes are 1-based.
	public static int currentLevel = 0;
	public static int currentEpisode = 1;
	public static int playerID = 0;
	public static int totalCoins = 0;
	public static int totalGems = 0;
	public static int totalScore = 0;
	public static int coinsCollected = 0;
	public static int gemsCollected = 0;
	public static int currentCameraControl = 1;
	public static int tutorialLevel = 0;

	// Progress through each challenge area's list, areas 0..10.
	public static int currentChallenge1 = 0;
	public static int currentChallenge2 = 0;
	public static int currentChallenge3 = 0;
	public static int currentChallenge4 = 0;
	public static int currentChallenge5 = 0;
	public static int currentChallenge6 = 0;
	public static int currentChallenge7 = 0;
	public static int currentChallenge8 = 0;
	public static int currentChallenge9 = 0;
	public static int currentChallenge10 = 0;
	public static int currentChallenge11 = 0;

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isRatesUS = false;
	public static bool isIgnoreAds = false;
	public static bool isCoinsPurchsed = false;
	public static bool recordEnabled = false;
	public static bool gemAwardedOnTwitterShare = false;
	public static bool tutorialDone = false;

	/// <summary>
	/// A setting of the build, not of the player: it is never saved.
	/// </summary>
	public static bool isAmazonBuild = false;

	public static bool[] playerUnlockArray = DefaultPlayerUnlocks();
	public static bool[] episodeUnlockArray = DefaultEpisodeUnlocks();
	// The number of unlocked levels of each episode, read against currentLevel + 1.
	public static int[] unlockLevelsArrays = DefaultUnlockedLevels();
	// One flag a challenge area: once an area's list is done its challenges are picked at random.
	public static bool[] randomizeLocationChallenge = new bool[Constants.CHALLENGE_TIMER.Length];

	/// <summary>
	/// Null until something is saved; InitializeMermaidData then builds the defaults.
	/// </summary>
	public static List<Cat> catData = null;

	static bool[] DefaultPlayerUnlocks()
	{
		bool[] unlocks = new bool[Constants.PLAYER_PRICES.Length];
		unlocks[0] = true;
		return unlocks;
	}

	static bool[] DefaultEpisodeUnlocks()
	{
		bool[] unlocks = new bool[totalEpisodes];
		unlocks[0] = true;
		return unlocks;
	}

	static int[] DefaultUnlockedLevels()
	{
		int[] levels = new int[totalEpisodes];
		levels[0] = 1;
		return levels;
	}

	public static void Load()
	{
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		playerID = PlayerPrefs.GetInt("playerID", 0);
		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		totalGems = PlayerPrefs.GetInt("totalGems", 0);
		totalScore = PlayerPrefs.GetInt("totalScore", 0);
		coinsCollected = PlayerPrefs.GetInt("coinsCollected", 0);
		gemsCollected = PlayerPrefs.GetInt("gemsCollected", 0);
		currentCameraControl = PlayerPrefs.GetInt("currentCameraControl", 1);
		tutorialLevel = PlayerPrefs.GetInt("tutorialLevel", 0);

		currentChallenge1 = PlayerPrefs.GetInt("currentChallenge1", 0);
		currentChallenge2 = PlayerPrefs.GetInt("currentChallenge2", 0);
		currentChallenge3 = PlayerPrefs.GetInt("currentChallenge3", 0);
		currentChallenge4 = PlayerPrefs.GetInt("currentChallenge4", 0);
		currentChallenge5 = PlayerPrefs.GetInt("currentChallenge5", 0);
		currentChallenge6 = PlayerPrefs.GetInt("currentChallenge6", 0);
		currentChallenge7 = PlayerPrefs.GetInt("currentChallenge7", 0);
		currentChallenge8 = PlayerPrefs.GetInt("currentChallenge8", 0);
		currentChallenge9 = PlayerPrefs.GetInt("currentChallenge9", 0);
		currentChallenge10 = PlayerPrefs.GetInt("currentChallenge10", 0);
		currentChallenge11 = PlayerPrefs.GetInt("currentChallenge11", 0);

		isSound = GetBool("isSound", true);
		isMusic = GetBool("isMusic", true);
		isRatesUS = GetBool("isRatesUS", false);
		isIgnoreAds = GetBool("isIgnoreAds", false);
		isCoinsPurchsed = GetBool("isCoinsPurchsed", false);
		recordEnabled = GetBool("recordEnabled", false);
		gemAwardedOnTwitterShare = GetBool("gemAwardedOnTwitterShare", false);
		tutorialDone = GetBool("tutorialDone", false);

		playerUnlockArray = GetBools("playerUnlockArray", DefaultPlayerUnlocks());
		episodeUnlockArray = GetBools("episodeUnlockArray", DefaultEpisodeUnlocks());
		unlockLevelsArrays = GetInts("unlockLevelsArrays", DefaultUnlockedLevels());
		randomizeLocationChallenge = GetBools("randomizeLocationChallenge", new bool[Constants.CHALLENGE_TIMER.Length]);

		// Cat data built before the first save (InitializeMermaidData runs in Awake, before the
		// GameManager's Start loads) is kept when nothing is saved yet.
		string catJson = PlayerPrefs.GetString("catData", "");
		if (catJson.Length > 0)
		{
			CatSerializer saved = JsonConvert.DeserializeObject<CatSerializer>(catJson);
			if (saved != null && saved.catData != null)
			{
				catData = saved.catData;
			}
		}
		// The outfit controllers show the saved outfit only while these flags are set.
		if (catData != null)
		{
			Variables.isHatOn = catData[playerID].currHat > -1;
			Variables.isGlassesOn = catData[playerID].currGlasses > -1;
			Variables.isShoesOn = catData[playerID].currShoes > -1;
		}
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt("playerID", playerID);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("totalGems", totalGems);
		PlayerPrefs.SetInt("totalScore", totalScore);
		PlayerPrefs.SetInt("coinsCollected", coinsCollected);
		PlayerPrefs.SetInt("gemsCollected", gemsCollected);
		PlayerPrefs.SetInt("currentCameraControl", currentCameraControl);
		PlayerPrefs.SetInt("tutorialLevel", tutorialLevel);

		PlayerPrefs.SetInt("currentChallenge1", currentChallenge1);
		PlayerPrefs.SetInt("currentChallenge2", currentChallenge2);
		PlayerPrefs.SetInt("currentChallenge3", currentChallenge3);
		PlayerPrefs.SetInt("currentChallenge4", currentChallenge4);
		PlayerPrefs.SetInt("currentChallenge5", currentChallenge5);
		PlayerPrefs.SetInt("currentChallenge6", currentChallenge6);
		PlayerPrefs.SetInt("currentChallenge7", currentChallenge7);
		PlayerPrefs.SetInt("currentChallenge8", currentChallenge8);
		PlayerPrefs.SetInt("currentChallenge9", currentChallenge9);
		PlayerPrefs.SetInt("currentChallenge10", currentChallenge10);
		PlayerPrefs.SetInt("currentChallenge11", currentChallenge11);

		SetBool("isSound", isSound);
		SetBool("isMusic", isMusic);
		SetBool("isRatesUS", isRatesUS);
		SetBool("isIgnoreAds", isIgnoreAds);
		SetBool("isCoinsPurchsed", isCoinsPurchsed);
		SetBool("recordEnabled", recordEnabled);
		SetBool("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare);
		SetBool("tutorialDone", tutorialDone);

		SetBools("playerUnlockArray", playerUnlockArray);
		SetBools("episodeUnlockArray", episodeUnlockArray);
		PlayerPrefs.SetString("unlockLevelsArrays", string.Join(",", unlockLevelsArrays));
		SetBools("randomizeLocationChallenge", randomizeLocationChallenge);

		if (catData != null)
		{
			PlayerPrefs.SetString("catData", JsonConvert.SerializeObject(new CatSerializer(catData)));
		}

		PlayerPrefs.Save();
	}

	static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	static void SetBools(string key, bool[] values)
	{
		string[] parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			parts[i] = values[i] ? "1" : "0";
		}
		PlayerPrefs.SetString(key, string.Join(",", parts));
	}

	// A saved array overwrites the defaults entry by entry, so one saved by a build with fewer
	// entries keeps the defaults for the rest.
	static bool[] GetBools(string key, bool[] defaults)
	{
		string saved = PlayerPrefs.GetString(key, "");
		if (saved.Length == 0) return defaults;
		string[] parts = saved.Split(',');
		for (int i = 0; i < parts.Length && i < defaults.Length; i++)
		{
			defaults[i] = parts[i] == "1";
		}
		return defaults;
	}

	static int[] GetInts(string key, int[] defaults)
	{
		string saved = PlayerPrefs.GetString(key, "");
		if (saved.Length == 0) return defaults;
		string[] parts = saved.Split(',');
		for (int i = 0; i < parts.Length && i < defaults.Length; i++)
		{
			int value;
			if (int.TryParse(parts[i], out value)) defaults[i] = value;
		}
		return defaults;
	}
}
