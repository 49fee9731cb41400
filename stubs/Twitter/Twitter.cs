// Stand-in for the Twitter service: sign-in refuses unless a test's own call grants it; a post is logged.
using UnityEngine;

public static class Twitter
{
	static bool initialised;
	static bool loggedIn;

	/// <summary>Host side: set by a test's own call, the next sign-in is granted, once.</summary>
	public static bool GrantNextLogin;

	public static void Init(string consumerKey, string consumerSecret) { initialised = true; }

	public static bool IsLoggedIn() { return loggedIn; }

	public static void Login()
	{
		loggedIn = initialised && GrantNextLogin;
		GrantNextLogin = false;
		Debug.Log(loggedIn ? "Twitter: logged in" : initialised ? "Twitter: login refused" : "Twitter: login refused, not initialised");
	}

	public static bool PostStatusUpdate(string status)
	{
		Debug.Log(loggedIn ? "Twitter: posted: " + status : "Twitter: post refused, not logged in: " + status);
		return loggedIn;
	}
}
