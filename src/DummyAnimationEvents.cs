/*
 * Receives animation events for a character model. Most handlers do nothing; the foot-stance and
 * moo handlers play their sound only while GameManager reports the player-selection menu state.
 */
using UnityEngine;

public class DummyAnimationEvents : MonoBehaviour {


	public void PlayFrontDustCloud()
	{
	}

	public void PlayBackDustCloud()
	{
	}
	
	public void PlayAggressiveFootStanceDust()
	{
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU))
		{
			SingeltonBase<SoundManager>.Instance.playPlayerSound(Constants.PLAYER_SCRAP_SOUND_ID);
		}
	}

	public void PlayWalkSound()
	{

	}

	public void BullDeafult()
	{
	}

	public void PlayMooSound()
	{
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU))
		{
			SingeltonBase<SoundManager>.Instance.playPlayerSound(Constants.PLAYER_MOO_SOUND_ID);
		}
	}
}
