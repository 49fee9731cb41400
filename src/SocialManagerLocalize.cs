using UnityEngine;
using UnityEngine.UI;

// The tweet field of the tweet popup (tagged "TweetField"): posts its text and closes the popup.
public class SocialManagerLocalize : MonoBehaviour
{
	public Text tweetText;

	void Awake()
	{
		if (tweetText == null)
		{
			tweetText = GetComponent<Text>();
		}
	}

	public void postTweet()
	{
		GameObject socialObject = GameObject.FindWithTag("SocialManager");
		if (socialObject != null)
		{
			socialObject.GetComponent<SocialManager>().PostTweet(tweetText != null ? tweetText.text : string.Empty);
		}
		hideTwitterDialogue();
	}

	public void hideTwitterDialogue()
	{
		GameObject popup = GameObject.FindWithTag(Tags.TweetPopUp);
		if (popup != null)
		{
			Destroy(popup);
		}
	}
}
