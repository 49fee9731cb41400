/*
 * On click, logs the tutorial as acknowledged, resumes the game, shows the quest panel's callout
 * and destroys the tutorial; setQuestPanel must run first.
 */
using UnityEngine;

public class CancelTutorial : MonoBehaviour
{
    GameObject questPanel;
    private void OnClick()
    {
        GAManager.Instance.LogDesignEvent("Tutorial:Controls:Okay");

        GameObject tutorial = GameObject.FindWithTag("Tutorial");
        tutorial.GetComponent<PauseResume>().resumeGame();
        questPanel.GetComponent<QuestPanelCalloutController>().showCallout();
        Destroy(tutorial);
    }

    public void setQuestPanel(GameObject panel)
    {
        questPanel = panel;
    }
}
