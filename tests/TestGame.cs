// Starts the game through the host, as the start does, with a PlayerPrefs folder of its own.
using System;
using System.IO;
using UnityEngine;

public static class TestGame
{
	public static Host Start()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "bull-test-" + Guid.NewGuid().ToString("N"));
		Host host = new Host(TextWriter.Null);
		host.Start();
		return host;
	}

	/// <summary>Saved progress picks the level; the menus lead into it (main menu, player, career, level).</summary>
	public static Host EnterLevel(int level, int unlocked, float wait = 10, int coins = 0)
	{
		Host host = Start();
		UserPrefs.currentLevel = level;
		UserPrefs.unlockLevelsArrays[0] = unlocked;
		UserPrefs.totalCoins = coins;
		UserPrefs.Save();
		host.Start();
		host.Run("tap btn_Play", "tap btn_Play", "tap btn_Career", "tap btn_Play", "wait " + wait);
		return host;
	}

	public static void Run(this Host host, params string[] commands)
	{
		foreach (string command in commands)
			if (!host.Run(command)) throw new ArgumentException(command);
	}

	public static string OpenMenus(this Host host) { return string.Join("\n", host.Menus()); }
}
