/*
 * Pauses and resumes the HUD: pauseGame hides the pause button and joystick and sets the HornAlert
 * and Variables pause flags, and resumeGame reverses each of these steps. Freeze and UnFreeze are
 * separate calls that set Time.timeScale; pausing does not stop time by itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour {

    [SerializeField]
    private GameObject btn_pause;

    [SerializeField]
    private GameObject joyStick;

    private float fadingTime, unFadingTime;

    // Use this for initialization
    void Awake()
    {
        fadingTime = 0;
        // Hiding is instant at 0 s, while showing fades back in over 0.5 s.
        unFadingTime = 0.5f;
    }

    public void Freeze()
    {
        Time.timeScale = 0;
    }

    public void UnFreeze()
    {
        Time.timeScale =1;
    }

    public void pauseGame()
    {
        HornAlert.gamePaused = true;
        // Both serialized references are optional; a missing one is skipped.
        if (btn_pause)
        {
            HideHudOnPause(btn_pause,fadingTime);
        }
        if (joyStick)
        {
            HideGameObject(joyStick);
        }
        Variables.isPaused = true;

    }

    public void resumeGame()
    {
        HornAlert.gamePaused = false;
        if (btn_pause)
        {
            ShowHudOnResume(btn_pause,unFadingTime);
        }
        if (joyStick)
        {
            ShowGameObject(joyStick);
        }
        Variables.isPaused = false;

    }

    private void ShowGameObject(GameObject go)
    {
        go.SetActive(true);
    }

    private void HideGameObject(GameObject go)
    {
        go.SetActive(false);
    }

    private void HideHudOnPause(GameObject hudButton,float time)
    {
        // CrossFadeAlpha is given ignoreTimeScale true, so the fade still runs after Freeze sets
        // the time scale to 0; turning off interactable stops clicks on the now invisible button.
        if (hudButton.GetComponent<Image>()) hudButton.GetComponent<Image>().CrossFadeAlpha(0f, time, true);
        if (hudButton.GetComponent<Text>()) hudButton.GetComponent<Text>().CrossFadeAlpha(0f, time, true);
        if (hudButton.GetComponent<Button>()) { hudButton.GetComponent<Button>().interactable = false; }
    }

    private void ShowHudOnResume(GameObject hudButton, float time)
    {
        if (hudButton.GetComponent<Image>()) hudButton.GetComponent<Image>().CrossFadeAlpha(1f, time, true);
        if (hudButton.GetComponent<Text>()) hudButton.GetComponent<Text>().CrossFadeAlpha(1f, time, true);
        if (hudButton.GetComponent<Button>()) { hudButton.GetComponent<Button>().interactable = true; }
    }
}
