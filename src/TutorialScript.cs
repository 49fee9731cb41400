/*
 * Steps through a four-page tutorial overlay. Start restores the saved step and shows only that
 * page among the parent's children named in levels. Each left-click advances and saves the step,
 * and passing the last page marks the tutorial done and hides the overlay.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake claims instance; later ones leave it unchanged.
    /// </summary>
    public static TutorialScript instance = null;

    /// <summary>
    /// These are names of children of the parent, one per step in order, and each must exist with a
    /// CanvasGroup.
    /// </summary>
    string[] levels = { "JoyStick", "Attack", "Jump", "Pause" };
    int prevTutLevel;
    /// <summary>
    /// Read in Start, once UserPrefs.Load has brought the saved step.
    /// </summary>
    int currTutLevel;

    int blinkMax = 5;
    int currBlink = 0;
    float alpha = 1;
    bool decrease = true;

    CanvasGroup animateCG;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        UserPrefs.Load();
        currTutLevel = UserPrefs.tutorialLevel;

        if (!UserPrefs.tutorialDone)
        {
            SetTutorial(currTutLevel);

            for (int i = 0; i < levels.Length; i++)
            {
                if (i == currTutLevel)
                {
                    GameObject tut = gameObject.transform.parent.FindChild(levels[i]).gameObject;
                    tut.GetComponent<CanvasGroup>().alpha = 1;
                }
                else
                {
                    GameObject tut = gameObject.transform.parent.FindChild(levels[i]).gameObject;
                    tut.GetComponent<CanvasGroup>().alpha = 0;
                }
            }
        }
        else
        {
            // Only the first page is reset here, and the overlay itself becomes invisible and
            // stops blocking clicks.
            GameObject tut = gameObject.transform.parent.FindChild(levels[0]).gameObject;
            tut.GetComponent<CanvasGroup>().alpha = 0;
            gameObject.GetComponent<CanvasGroup>().alpha = 0;
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
        
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any left-click advances, not just clicks on the overlay.
        if (Input.GetMouseButtonDown(0))
        {
            NextTut();
        }    
    }

    public void NextTut()
    {
        if (!UserPrefs.tutorialDone)
        {
            prevTutLevel = currTutLevel;
            // The step is saved before LoadNext, so a restart resumes on the new page.
            currTutLevel++;
            UserPrefs.tutorialLevel = currTutLevel;
            UserPrefs.Save();
            LoadNext();
        }
    }

    void LoadNext()
    {
        SetCG();
        RunAnimation();
        
        if (prevTutLevel < levels.Length)
        {
            GameObject prevTut = gameObject.transform.parent.FindChild(levels[prevTutLevel]).gameObject;
            prevTut.GetComponent<CanvasGroup>().alpha = 0;
        }
        // Advancing from 3 to 4 hides "Pause" and, since 4 equals levels.Length, finishes the
        // tutorial.
        if( currTutLevel == levels.Length)
        {
            UserPrefs.tutorialDone = true;
            UserPrefs.Save();
            gameObject.GetComponent<CanvasGroup>().alpha = 0;
            gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
        else if (currTutLevel < levels.Length)
        {
            GameObject currTut = gameObject.transform.parent.FindChild(levels[currTutLevel]).gameObject;
            currTut.GetComponent<CanvasGroup>().alpha = 1;
            SetTutorial(currTutLevel);
        }

    }

    void SetTutorial(int tutLevel)
    {
    }

    void SetCG()
    {
    }

    void RunAnimation()
    {
        if (currBlink < blinkMax)
        {
            // Reinvokes itself every 0.3 s, and each pair of half and full alpha counts one blink.
            // From a fresh start, 5 blinks take ten reschedules, about 3 s, before currBlink
            // resets.
            Invoke("RunAnimation", 0.3f);
            if (decrease)
            {
                alpha = 0.5f;
                decrease = false;
            }
            else
            {
                alpha = 1;
                decrease = true;
                currBlink++;
            }
        }
        else
        {
            currBlink = 0;
        }
    }
}
