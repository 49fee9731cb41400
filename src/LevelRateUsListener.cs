/*
 * Runs on each button of the rate prompt and branches on the GameObject's name. Never, later and
 * cancel log an analytics choice, close the RateUs-tagged panel and return to the level-complete
 * state. Review and the star buttons lead to RateUs, which opens the store page after half a
 * second. Starting mutes sound and music.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRateUsListener : MonoBehaviour {

	GameObject starsPanel ;
	int rateUsIndex;
	// Use this for initialization
	void Start () {
	
		starsPanel = GameObject.FindWithTag("StarsPanel");

		rateUsIndex = 0;

		// Only the instance on btn_Never enables the SubMenuManager background.
		if (gameObject.name.Equals ("btn_Never")) {

			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
		}

		SingeltonBase<SoundManager>.Instance.MuteSound();
		SingeltonBase<SoundManager>.Instance.MuteMusic();
	}
	
	public void BtnOnClick()
	{
		if (name.Equals("btn_Never" ))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Never");
			Destroy(GameObject.FindWithTag("RateUs"));
			Variables.neverRateUs = true;
			UserPrefs.isRatesUS = true;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
		else if (name.Equals("btn_Later"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Later");
			Destroy(GameObject.FindWithTag("RateUs"));
			
			if (UserPrefs.isSound)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
			}
			if (UserPrefs.isMusic)
			{
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			}
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND , GameManager.GameState.LEVELCOMPLETE);
		}
		else if (name.Equals("btn_Cancel"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Cancel");
			Destroy(GameObject.FindWithTag("RateUs"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);

		}
		else if (name.Equals("btn_Review"))
		{
			Invoke("RateUs" , 0.5f);

			UserPrefs.isRatesUS = true;
			UserPrefs.Save();
		}
		else {
			string tempName = name;
			rateUsIndex ++;
			// Star buttons carry their star count as the last character of their name; a name
			// ending in 3 turns on Image1 to Image3 in the stars panel. GetNumericValue gives -1
			// for a non-digit, and the loop then does not run.
			int tempStarCount = (int)char.GetNumericValue (tempName [tempName.Length - 1]);

			for (int i = 1; i <= tempStarCount ; i++) {

				string tempImageName = "Image"+i.ToString();
				starsPanel.transform.FindChild (tempImageName).gameObject.GetComponent<Toggle>().isOn = true;
			}

			// rateUsIndex counts clicks on this button since Start, so rating fires only on the
			// click whose count equals the star count: a 1-star button on its first click, a
			// 3-star button on its third.
			if (rateUsIndex.Equals(tempStarCount))
			{
				Invoke("RateUs" , 0.5f);
				
				UserPrefs.isRatesUS = true;
				UserPrefs.Save();
			}

		}
	}

	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");

		if (UserPrefs.isAmazonBuild) {
			Application.OpenURL("amzn://apps/android?p=com.brilaro.angry.bull2016");
		}
		else {
			
			Application.OpenURL("market://details?id=com.brilaro.angry.bull2016");
			
		}
		UserPrefs.isRatesUS = true;


		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);


		Destroy(GameObject.FindWithTag("RateUs"));
	}

	void sendRateUsCall ()
	{
		Debug.Log("sendRateUsCall");
		Application.OpenURL("market://details?id=com.brilaro.angry.bull2016");
	}
	
	
	
}
