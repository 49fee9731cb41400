// Stand-in for the Unity Ads helper (an ad service, not rebuilt): showing an ad logs it and reports how it ended.
using System;
using UnityEngine;

public static class UnityAdsHelper
{
	public static event Action onFinished;
	public static event Action onFailed;
	public static event Action onSkipped;

	static bool isInitialized;

	/// <summary>How the next shown ad ends: "finished" (the default), "skipped" or "failed" (always failed before Initialize); it reverts to "finished" after use.</summary>
	public static string nextResult = "finished";

	public static void Initialize()
	{
		if (isInitialized) return;
		isInitialized = true;
		Debug.Log("UnityAds: initialized");
	}

	public static void ShowAd(string zone)
	{
		string result = isInitialized ? nextResult : "failed";
		nextResult = "finished";
		Debug.Log(isInitialized ? "UnityAds: showing ad in zone " + zone + ", result " + result : "UnityAds: not initialized, no ad in zone " + zone);
		Action handler = result == "skipped" ? onSkipped : result == "failed" ? onFailed : onFinished;
		if (handler != null) handler();
	}
}
