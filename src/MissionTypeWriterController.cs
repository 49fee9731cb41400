/*
 * Shows the current level's mission sentence one character at a time, holds it, then removes
 * itself. The sentences are built from the Constants.TARGET kill counts for
 * UserPrefs.currentLevel. Start picks the sentence at that same index and runs the TypeWriter
 * coroutine, which writes into levelPrintText and finally destroys the GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionTypeWriterController : MonoBehaviour {

    [SerializeField]
    private Text levelPrintText;

    /// <summary>
    /// Field initializers run when the component is constructed, so the counts reflect
    /// UserPrefs.currentLevel at that moment, and changing the level later does not rebuild the
    /// text. There are 19 entries, so currentLevel must be 0 to 18 here and also a valid
    /// Constants.TARGET index; the last entry has no counts.
    /// </summary>
    private string[] LEVEL_DESCRIPTION = { "Kill " + Constants.TARGET [UserPrefs .currentLevel].civilianKillCount + " human, standing in front of you.",
    "Munch "+ Constants.TARGET [UserPrefs.currentLevel].civilianKillCount +" human, running for his life.",
    "Kill "+ Constants.TARGET [UserPrefs.currentLevel].civilianKillCount +" humans. Don’t let them escape.",
    "Devour " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighter in given time.",
    "Chew " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilian and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighter",
    "Feed on " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians.","Munch " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighter",
    "Devour " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighter",
    "Kill " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters in given time.","Bite " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Get " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters for dinner.",
    "Feed on " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Chew " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Munch " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Bite " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Chew " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Kill " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Chew " + Constants.TARGET[UserPrefs.currentLevel].civilianKillCount + " civilians and " + Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount + " bullfighters",
    "Knock As Many People As You Can!"};

    // Use this for initialization
    void Start() {
        StartCoroutine(TypeWriter(LEVEL_DESCRIPTION[UserPrefs.currentLevel]));
    }

    IEnumerator TypeWriter(string levelText) {
        int typeWriterCounter = 0;
        string typedText = string.Empty;
        // The whole typed prefix is reassigned on each step, so the label grows from one character
        // to the full sentence.
        while (typeWriterCounter < levelText.Length) {
            typedText += levelText[typeWriterCounter++];
            levelPrintText.text = typedText;
            // At 0.05 s per character, a 40-character sentence takes about 2 s to type;
            // WaitForSeconds uses scaled time, so typing stalls while Time.timeScale is 0.
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(2f);
        // After the 2 s hold, the whole GameObject is destroyed, not just this component.
        Destroy(this.gameObject);
    }
} /*MissonTypeWriterController*/
