/*
 * Follows the same pattern as the other cat controllers, for a rig with Bip001 bones and only hat
 * and glasses. Start finds the two containers by path, then shows each piece whose Variables flag
 * is set, and OutfitManager picks the item from the saved outfit.
 */
using UnityEngine;

public class NormalCatOutfitController : OutfitManager
{
	private const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
	private const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";

	private Transform hatContainer;
	private Transform glassesContainer;

	// Use this for initialization
	void Start ()
	{
		// Container initialization
		hatContainer = this.transform.FindChild(hatBody);
		// The lookup must finish before showOutfitOnStart, which hands these containers to setHat
		// and setGlasses.
		glassesContainer = this.transform.FindChild(glassesBody);

		showOutfitOnStart ();
	}

	public void showOutfitOnStart()
	{
		if (Variables.isHatOn)
		{
			showHat(UserPrefs.playerID);
		}

		if (Variables.isGlassesOn)
		{
			showGlasses(UserPrefs.playerID);
		}
	}

	// for Hat
	public void showHat(int index)
	{
		setHat(hatContainer, index);
	}
	
	public void hideHat(int preHat)
	{
		resetHat(hatContainer, preHat);
	}
	
	// for Glasses
	public void showGlasses(int index)
	{
		setGlasses(glassesContainer, index);
	}
	
	public void hideGlasses(int preGlasses)
	{
		resetGlasses(glassesContainer, preGlasses);
	}
}
