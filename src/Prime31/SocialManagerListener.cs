/*
 * Shared click handler for the Twitter buttons, branching on the GameObject's name: the share
 * button logs in or opens the tweet popup, while post, cancel and close forward to the tweet
 * field's component. Each branch plays a click sound. Sharing or posting awards one gem, at most
 * once per saved profile, through the gemAwardedOnTwitterShare flag.
 */
using UnityEngine;
using Prime31;


namespace Prime31
{
	public class SocialManagerListener : MonoBehaviour
	{
		/// <summary>
		/// A name matching none of the four branches does nothing.
		/// </summary>
		public void BtnOnClick()
		{
			if (transform.name.Equals ("btn_Twitter")) 
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

				// Granted on the first press whatever the login state; setting the flag and saving
				// keeps it to one gem.
				if(!UserPrefs.gemAwardedOnTwitterShare)
				{
					UserPrefs.totalGems++;
					UserPrefs.gemAwardedOnTwitterShare=true;
					UserPrefs.Save();
				}

				SocialManager socialMgr = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();

				if (socialMgr.TwitterIsLogedIn ()) {	
					// The tag lookup keeps repeated presses from stacking popups.
					if (GameObject.FindWithTag("TweetPopup")==null)
					{
						Instantiate(Resources.Load("uGUIMenus/TweetPopup"));
					}

					// The unmute state is requested only when the user's sound setting is on.
					if(UserPrefs.isSound)
					{
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
					}

				}

				else
					socialMgr.TwitterLogin ();
			}

			else if (transform.name.Equals ("btnPostTweet")) {
				SocialManagerLocalize tweetManager = GameObject.FindWithTag ("TweetField").GetComponent<SocialManagerLocalize> ();
				tweetManager.postTweet ();

				if(UserPrefs.isSound)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
				}

				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

				if(!UserPrefs.gemAwardedOnTwitterShare)
				{
					UserPrefs.totalGems++;
					UserPrefs.gemAwardedOnTwitterShare=true;
					UserPrefs.Save();
				}
			} 

			else if (transform.name.Equals ("btnCancelTweet"))
			{
				SocialManagerLocalize tweetManager=GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
				tweetManager.hideTwitterDialogue();

				if(UserPrefs.isSound)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
				}

				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			}

			else if (transform.name.Equals ("btnCross"))
			{
				SocialManagerLocalize tweetManager=GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
				tweetManager.hideTwitterDialogue();

				if(UserPrefs.isSound)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
				}

				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			}
		}
	}
}
