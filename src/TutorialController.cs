/*
 * Drives tutorial callouts for level indices 0, 3 and 10. Awake picks the callout, sets the shared
 * static status flags and subscribes to events, and it disables the object on any other level.
 * Showing a callout freezes the game through the Manager's PauseResume and fades the mapped bundle
 * in. Hiding unfreezes the game and fades the bundle out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    public enum TutorialCallout {
        NONE,
        JOYSTICK,
        ATTACK,
        QTE,
        LEVEL11,
    }

    /// <summary>
    /// Static, so every instance shares it and it outlives the scene; LoadCallout reads it to
    /// choose the bundle.
    /// </summary>
    private static TutorialCallout tutorialCallout;

    public static bool joystickCalloutStatus;
    public static bool attackCalloutStatus;
    public static bool qteCalloutStatus;

    // callout mapping
    private Dictionary<TutorialCallout, UICallout> calloutDictionary;
    [SerializeField]
    private UICallout[] callouts;

	void Awake()
    {
        SetupDictionary();

        HideAllCallouts();

        // setup special callouts for level 1 and 4
        if (UserPrefs.currentLevel.Equals(0)) {
            tutorialCallout = TutorialCallout.JOYSTICK;
            // The joystick callout waits for the opening cinematic to end, while the attack
            // trigger event shows its callout directly.
            CinematicStarter.OnEndOfStartCinematic += JoystickEvent;
            Triggers.OnAttackTutorial += ShowCallout;
            joystickCalloutStatus = true;
            attackCalloutStatus = false;
            qteCalloutStatus = false;
        }
        else if (UserPrefs.currentLevel.Equals(3)) {
            // Unlike levels 0 and 10, nothing here subscribes ShowCallout for QTE.
            tutorialCallout = TutorialCallout.QTE;
            joystickCalloutStatus = false;
            attackCalloutStatus = false;
            qteCalloutStatus = true;
        }

        // level 11
        else if (UserPrefs.currentLevel.Equals(10)) {
            tutorialCallout = TutorialCallout.LEVEL11;
            CinematicStarter.OnEndOfStartCinematic += Level11Event;
            joystickCalloutStatus = false;
            attackCalloutStatus = false;
            qteCalloutStatus = true;
        }

        else {
            joystickCalloutStatus = false;
            attackCalloutStatus = false;
            qteCalloutStatus = false;
            gameObject.SetActive(false);
        }

	}

    public void JoystickEvent() {
        Invoke("ShowCallout", 0.5f);
    }

    public void Level11Event() {
        Invoke("ShowCallout", 8f);
    }

    private void HideLevel11Tip() {
        HideCallout();
    }

    private void SetupDictionary() {
        calloutDictionary = new Dictionary<TutorialCallout, UICallout>();
        // callouts must hold at least four entries in enum order, or indexing throws.
        calloutDictionary.Add(TutorialCallout.JOYSTICK, callouts[0]);
        calloutDictionary.Add(TutorialCallout.ATTACK, callouts[1]);
        calloutDictionary.Add(TutorialCallout.QTE, callouts[2]);
        calloutDictionary.Add(TutorialCallout.LEVEL11, callouts[3]);
    }

    private void HideAllCallouts() {
        for (int i = 0; i < callouts.Length; i++) {
            // This is a near-instant fade to transparent; ignoreTimeScale true keeps fades running
            // while time is frozen.
            callouts[i].bg.CrossFadeAlpha(0f, 0.01f, true);
            callouts[i].text.CrossFadeAlpha(0f, 0.01f, true);
        }
    }

    public void ShowCallout() {
        // The game freezes first, and the branches below unfreeze it for joystick, attack and
        // level 11, so only a QTE callout stays frozen until HideCallout.
        GameObject.FindWithTag("Manager").GetComponent<PauseResume>().Freeze();
        UICallout bundle = LoadCallout();
        bundle.bg.CrossFadeAlpha(1f, 0.5f, true);
        bundle.text.CrossFadeAlpha(1f, 0.5f, true);
        bundle.bg.GetComponent<Animator>().enabled = true;

        if (tutorialCallout.Equals(TutorialCallout.JOYSTICK)) {
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().UnFreeze();
        }
        else if (tutorialCallout.Equals(TutorialCallout.ATTACK)) {
            attackCalloutStatus = true;
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().UnFreeze();
        }
        else if (tutorialCallout.Equals(TutorialCallout.LEVEL11)) {
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().UnFreeze();
            // The level 11 tip hides itself 8 s after it appears.
            Invoke("HideLevel11Tip", 8f);
        }
	}

    public void HideCallout()
    {
        GameObject.FindWithTag("Manager").GetComponent<PauseResume>().UnFreeze();
        UICallout bundle = LoadCallout();
        bundle.bg.CrossFadeAlpha(0f, 0.5f, true);
        bundle.text.CrossFadeAlpha(0f, 0.5f, true);

        // level 1
        if (UserPrefs.currentLevel.Equals(0) && !joystickCalloutStatus) {
            tutorialCallout = TutorialCallout.ATTACK;
        }
    }

    private UICallout LoadCallout()
    {
        // Throws when tutorialCallout is NONE, which has no entry.
        return calloutDictionary[tutorialCallout];
    }
}
