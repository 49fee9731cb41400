// Stand-in for the Twitter service: sign-in refuses; nothing is posted.
using UnityEngine;

public static class Twitter
{
	static bool initialised;

	public static void Init(string consumerKey, string consumerSecret) { initialised = true; }

	// Nobody is ever signed in: every sign-in is refused.
	public static bool IsLoggedIn() { return false; }

	public static void Login()
	{
		Debug.Log(initialised ? "Twitter: login refused" : "Twitter: login refused, not initialised");
	}

	public static bool PostStatusUpdate(string status)
	{
		Debug.Log("Twitter: post refused, not logged in: " + status);
		return false;
	}
}
