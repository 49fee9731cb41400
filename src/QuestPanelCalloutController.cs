using UnityEngine;

// The quest panel's callout, shown once the controls tutorial is dismissed. The panel hands itself
// to the tutorial's CancelTutorial, whose click calls showCallout.
public class QuestPanelCalloutController : MonoBehaviour
{
	public GameObject callout;
	public float showTime = 3f;

	void Awake()
	{
		if (callout != null)
		{
			callout.SetActive(false);
		}
	}

	void Start()
	{
		CancelTutorial cancelTutorial = null;
		GameObject tutorial = GameObject.FindWithTag(Tags.tutorial);
		if (tutorial != null)
		{
			cancelTutorial = tutorial.GetComponentInChildren<CancelTutorial>();
		}
		if (cancelTutorial == null)
		{
			cancelTutorial = FindObjectOfType<CancelTutorial>();
		}
		if (cancelTutorial != null)
		{
			cancelTutorial.setQuestPanel(gameObject);
		}
	}

	public void showCallout()
	{
		if (callout == null)
		{
			return;
		}
		callout.SetActive(true);
		CancelInvoke("hideCallout");
		if (showTime > 0f)
		{
			Invoke("hideCallout", showTime);
		}
	}

	void hideCallout()
	{
		callout.SetActive(false);
	}
}
