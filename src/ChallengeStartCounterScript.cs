/*
 * Plays a countdown over the object's first four children, animating each for 1.5 seconds, then
 * activates the joystick if one is set, starts the challenge for Variables.areaID and destroys
 * itself.
 */
using UnityEngine;

public class ChallengeStartCounterScript : MonoBehaviour
{
    private Animator counterAnimator;
    private CanvasGroup counterCG;
    private int turn;
    GameObject[] items = new GameObject[4];

    private GameObject joyStick;

    
    private void Start()
    {
        items[0] = gameObject.transform.GetChild(0).gameObject;
        items[1] = gameObject.transform.GetChild(1).gameObject;
        items[2] =gameObject.transform.GetChild(2).gameObject;
        items[3] = gameObject.transform.GetChild(3).gameObject;

        counterAnimator = items[0].GetComponent<Animator>();
        counterAnimator.SetBool("animate", true);
        Invoke("NextNo", 1.5f);
    }

    private void NextNo()
    {
        counterAnimator.SetBool("animate", false);
        // Hides the item that just played, then shows and animates the next; the fourth call
        // raises turn to 4 and starts the challenge, about six seconds after Start.
        counterCG = items[turn].GetComponent<CanvasGroup>();
        counterCG.alpha = 0;
        turn++;
        if (turn < 4)
        {
            counterCG = items[turn].GetComponent<CanvasGroup>();
            counterCG.alpha = 1;
            counterAnimator = items[turn].GetComponent<Animator>();
            counterAnimator.SetBool("animate", true);
            Invoke("NextNo", 1.5f);
        }
        else
        {
            StartChallenge();
        }
    }

    private void StartChallenge()
    {
        if (joyStick != null)
        {
            joyStick.SetActive(true);
        }
        ChallengeManager.Instance.startLocationChallenge(Variables.areaID);
        Destroy(gameObject);
    }
}
