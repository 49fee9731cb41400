/*
 * Shows and hides a panel through its canvas group's alpha: hidden at start, shown at once, and
 * hidden two seconds after HideScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager> {

    const float eventPanelTime = 4f;

    [SerializeField] private CanvasGroup eventCanvasGroup;
    [SerializeField] private Text eventText;

    void Start()
    {
        HideEventPanel();
    }

    public void ShowScore()
    {
        eventCanvasGroup.alpha = 1;
    }

    void HideEventPanel()
    {
        eventCanvasGroup.alpha = 0;
    }

    public void HideScore()
    {
        // Invoke finds the method by its string name, so renaming HideEventPanel breaks the
        // delayed hide without any compile error.
        Invoke("HideEventPanel", 2f);
    }

}
