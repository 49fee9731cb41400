/*
 * Drives a rating prompt. On wake it pauses the game through the PauseResume component on the
 * object tagged Manager, and it mutes both sound and music. Either button turns sound and music
 * back on according to the saved preferences and destroys the prompt. Yes creates the LevelRateUs
 * menu from Resources and leaves the game paused. No saves that the prompt was answered, moves to
 * level-complete, and resumes the game.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour
{
	private void Awake(){
		GameObject.FindWithTag ("Manager").GetComponent<PauseResume>().pauseGame ();
		SingeltonBase<SoundManager>.Instance.MuteSound ();
		SingeltonBase<SoundManager>.Instance.MuteMusic ();
	}

	public void onBtnYes(){
		Instantiate (Resources.Load ("uGUIMenus/LevelRateUs"));
		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic){
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Destroy (this.gameObject);
	}

	public void onBtnNo(){
		UserPrefs.isRatesUS = true;
		UserPrefs.Save ();

		// Coming from gameplay or from camera rotation leads to the same transition. Any other
		// previous state is left unchanged before resuming.
		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.GAMEPLAY){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.CAMERAROTATION){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
		
		GameObject.FindWithTag ("Manager").GetComponent<PauseResume>().resumeGame ();
		if(UserPrefs.isSound){
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic){
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Destroy (this.gameObject);
	}

}
