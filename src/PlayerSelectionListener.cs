using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// On the "PlayerSelectionMenu" object: shows the chosen player's name, description and stats, and
// starts the wolf selection so that taps on the wolves select them.
public class PlayerSelectionListener : MonoBehaviour
{
	public Text nameText;
	public Text descriptionText;
	public Text attackText;
	public Text speedText;
	public Text jumpText;

	IEnumerator Start()
	{
		SetStats(UserPrefs.playerID);

		// WolfSelectionScript finds its wolves in its own Start, so Init waits one frame for it.
		yield return null;

		WolfSelectionScript wolfSelection = WolfSelectionScript.instance;
		if (wolfSelection == null)
		{
			wolfSelection = FindObjectOfType<WolfSelectionScript>();
		}
		if (wolfSelection != null)
		{
			wolfSelection.Init();
		}
	}

	public void SetStats(int playerID)
	{
		SetText(nameText, Constants.PLAYER_NAME[playerID]);
		SetText(descriptionText, Constants.PLAYER_DESCRIPTION[playerID]);
		SetText(attackText, Constants.attack[playerID].ToString());
		SetText(speedText, Constants.speed[playerID].ToString());
		SetText(jumpText, Constants.jump[playerID].ToString());
	}

	void SetText(Text label, string value)
	{
		if (label != null)
		{
			label.text = value;
		}
	}
}
