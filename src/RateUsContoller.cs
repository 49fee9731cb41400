/*
 * Handles one star button of the rating menu. The last character of the button's own name says how
 * many stars to light. A click shows that many filled star images and hides the matching empty
 * ones. Half a second later it logs an analytics event, opens a store page chosen by the build
 * flag, records that rating was done, destroys the object tagged RateUs, and switches to
 * level-complete.
 */
using UnityEngine;

public class RateUsContoller : MonoBehaviour
{
	private GameObject filledStarsPanel;
	private GameObject emptyStarsPanel;

	private void Start(){
		// Both panels are looked up by name once at start, and the click handler relies on them.
		filledStarsPanel = GameObject.Find ("FilledStars");
		emptyStarsPanel = GameObject.Find ("EmptyStars");
		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic){
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

	}

	public void BtnOnClick(){


		string name = this.name;
		// A button named Star3 gives 3, lighting Image1 to Image3. A non-digit gives -1, so both
		// loops skip.
		int starCount = (int)char.GetNumericValue (name [name.Length-1]);
		for (int i = 1; i <= starCount; i++) {
			string imageChild = "Image" + i.ToString ();
			filledStarsPanel.transform.FindChild (imageChild).gameObject.SetActive (true);
		}

		for (int i = 1; i <= starCount; i++) {
			string imageChild = "Image" + i.ToString ();
			emptyStarsPanel.transform.FindChild (imageChild).gameObject.SetActive (false);
		}

		// The delay lets the filled stars show before the store opens and the prompt is destroyed.
		Invoke("RateUs",0.5f);
		Variables.neverRateUs = true;
	}

	private void RateUs(){
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Rate");
		if(UserPrefs.isAmazonBuild){
			Application.OpenURL ("amzn://apps/android?p=com.brilaro.angry.bull2016");
		}
		else{
			Application.OpenURL ("market://details?id=com.brilaro.angry.bull2016");
		}

		UserPrefs.isRatesUS = true;

		Destroy (GameObject.FindWithTag ("RateUs"));
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELCOMPLETE);
	}

	private void sendRateUsCall(){
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.brilaro.angry.bull2016");
	}
}
