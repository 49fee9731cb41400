/*
 * Closes the no-more-ads popup; when no SelectionModeUnlock object is open behind it, it also
 * plays the click sound and switches to the level selection menu.
 */
using UnityEngine;

public class NoMoreAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnBtnCancel()
    {
        if(GameObject.FindGameObjectWithTag("SelectionModeUnlock")){
		    Destroy (GameObject.FindGameObjectWithTag("NoMoreAds"));
	    }else{
		    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
		    Destroy (GameObject.FindGameObjectWithTag("NoMoreAds"));
	    }
    }
}
