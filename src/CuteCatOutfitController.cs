/*
 * Shows the current player's hat, glasses and hair on a character whose containers are assigned in
 * the Inspector, and hands each item to the shared OutfitManager helpers. On Start it applies all
 * three using UserPrefs.playerID as the index. Only when the object is named "MainMenuMermaid"
 * does each item first need its unlock flag in UserPrefs.catData. hideHat and hideGlasses take the
 * previously shown index and do nothing for -1, the value resetOutfit stores for no item.
 */
using UnityEngine;

public class CuteCatOutfitController : OutfitManager
{
	public Transform hatContainer;
	public Transform glassesContainer;
	public Transform hairContainer;
	private Transform rearLeftShoeContainer;
	private Transform rearRightShoeContainer;
	private Transform frontLeftShoeContainer;
	private Transform frontRightShoeContainer;

	void Start()
	{
		showOutfitOnStart ();
	}

	public void showOutfitOnStart()
	{
		if (name == "MainMenuMermaid")
		{
			if (UserPrefs.catData [UserPrefs.playerID].unlockedHats [UserPrefs.playerID])
			{
				showHat (UserPrefs.playerID);
			}
		} else
		{
			showHat (UserPrefs.playerID);
		}

		if (name == "MainMenuMermaid")
		{
			if (UserPrefs.catData [UserPrefs.playerID].unlockedGlasses [UserPrefs.playerID])
			{
				showGlasses (UserPrefs.playerID);
			}
		} else
		{
			showGlasses (UserPrefs.playerID);
		}

		if (name == "MainMenuMermaid")
		{
			// Hair is gated on the unlockedShoes flag, matching setHair, which checks the saved
			// currShoes value.
			if (UserPrefs.catData [UserPrefs.playerID].unlockedShoes [UserPrefs.playerID])
			{
				showHair (UserPrefs.playerID);
			}
		} else
		{
			showHair (UserPrefs.playerID);
		}
	}

	public void hideOutfit(int index)
	{
		// Passes this controller's containers so the base hides every hat and glasses entry and
		// reapplies the hair texture for index.
		hideOutfit(index, hatContainer, glassesContainer, hairContainer);
	}

	//For Hats
	public void showHat(int index)
	{
		setHat(hatContainer, index);
	}

	public void hideHat(int preHat)
	{
		if (preHat == -1){
			return;
		} else {
			resetHat(hatContainer, preHat);
		}
	}


	//For Hair Styles / Shoes
	public void showHair(int index)
	{
		setHair(hairContainer, index);
	}

	//For Glasses
	public void showGlasses(int index)
	{
		setGlasses(glassesContainer, index);
	}



	public void hideGlasses(int preGlasses)
	{
		if (preGlasses == -1){
			return;
		} else {
			resetGlasses(glassesContainer, preGlasses);
		}
	}

	public void showShoes()
	{
	}

	public void hideShoes()
	{
	}

}
