using UnityEngine;

// Twitter sign-in and posting for the share buttons; the object is tagged "SocialManager".
public class SocialManager : MonoBehaviour
{
	void Awake()
	{
		Twitter.Init(Constants.twitter_consumer_key, Constants.twitter_secret_key);
	}

	public bool TwitterIsLogedIn()
	{
		return Twitter.IsLoggedIn();
	}

	public void TwitterLogin()
	{
		Twitter.Login();
	}

	// Returns whether the service took the post; it refuses while signed out.
	public bool PostTweet(string message)
	{
		return Twitter.PostStatusUpdate(message);
	}
}
