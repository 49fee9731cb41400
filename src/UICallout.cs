using UnityEngine.UI;

// A tutorial callout: its background and its text, faded together.
[System.Serializable]
public class UICallout
{
	public Image bg;
	public Text text;
}
