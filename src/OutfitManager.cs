/*
 * Base class the cat outfit controllers inherit to toggle outfit meshes. Each slot maps an index
 * stored in UserPrefs.catData (currHat, currGlasses, currShoes) to a child name in a fixed
 * five-entry array. Set methods find that child in the container passed in and enable its
 * MeshRenderer; reset methods disable it. The transforms found last are kept in the current fields
 * so hideOutfitNormal can hide them without a lookup. An index of -1 means no item, as written by
 * resetOutfit.
 */
using UnityEngine;

public class OutfitManager : MonoBehaviour
{
	/// <summary>
	/// Overwritten by every set, reset and hideOutfit lookup, not only by showing, so each holds
	/// the transform touched last.
	/// </summary>
	private Transform currentHat;
	private Transform currentGlasses;
	private Transform currentRLShoe;
	private Transform currentRRShoe;
	private Transform currentFLShoe;
	private Transform currentFRShoe;

	/// <summary>
	/// Array position equals the stored item index; for example, currHat 2 selects the child named
	/// "Hat3". Indexing stays in range only while Variables.totalHats, totalGlasses and totalShoes
	/// are at most 5.
	/// </summary>
	private readonly string[] hatArray = new string[] { "Hat1", "Hat2", "Hat3", "Hat4", "Hat5"};
	private readonly string[] glassesArray = new string[] { "Glasses1", "Glasses2", "Glasses3", "Glasses4", "Glasses5"};
	private readonly string[] shoesRLArray = new string[] { "CanvasRL", "CloneRL", "LeatherRL", "MozaRL", "SantaRL"};
	private readonly string[] shoesRRArray = new string[] { "CanvasRR", "CloneRR", "LeatherRR", "MozaRR", "SantaRR"};
	private readonly string[] shoesFLArray = new string[] { "CanvasFL", "CloneFL", "LeatherFL", "MozaFL", "SantaFL"};
	private readonly string[] shoesFRArray = new string[] { "CanvasFR", "CloneFR", "LeatherFR", "MozaFR", "SantaFR"};


	

	/// <summary>
	/// The range check reads the current player's currHat, but the child is chosen from
	/// indexOfPlayer's entry, so callers pass UserPrefs.playerID for the two to agree. With currHat
	/// -1 nothing changes.
	/// </summary>
	public void setHat(Transform hatContainer, int indexOfPlayer)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currHat > -1 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats)
		{
			currentHat = hatContainer.FindChild(hatArray [UserPrefs.catData [indexOfPlayer].currHat]);
			// Assumes the named child exists and carries a MeshRenderer; FindChild or GetComponent
			// returning null would throw here.
			currentHat.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// preHat, not the stored currHat, chooses which hat to hide; the stored value only gates the
	/// call and lets -1 through, so callers must not pass preHat -1.
	/// </summary>
	public void resetHat(Transform hatContainer, int preHat)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currHat > -2 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats)
		{
			currentHat = hatContainer.FindChild(hatArray[preHat]);
			currentHat.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	public void setGlasses(Transform glassesContainer, int indexOfPlayer)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -1 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses)
		{
			currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[indexOfPlayer].currGlasses]);

			// Glasses entry 0 carries its renderer itself; the other entries keep their renderers
			// on child objects, so each child is enabled instead.
			if (UserPrefs.catData[indexOfPlayer].currGlasses != 0)
			{
				for (int i = 0; i < currentGlasses.childCount; i++)
				{
					currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
				}
			} else {
				currentGlasses.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}

	public void resetGlasses(Transform glassesContainer, int preGlasses)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -2 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses)
		{
			currentGlasses = glassesContainer.FindChild(glassesArray[preGlasses]);
			if (preGlasses != 0)
			{
				for (int i = 0; i < currentGlasses.childCount; i++)
				{
					currentGlasses.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
				}
			} else {
				currentGlasses.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	/// <summary>
	/// The gate is the stored currShoes value, -1 included; the texture shown is picked by index
	/// through the HairTextureHandler on hairContainer.
	/// </summary>
	public void setHair(Transform hairContainer, int index)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -2 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
		{
			hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);

		}
	}

	/// <summary>
	/// All four feet use the same currShoes index, so the four arrays must list matching styles in
	/// the same order; for example, currShoes 3 selects MozaRL, MozaRR, MozaFL and MozaFR.
	/// </summary>
	public void setShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
		{
			currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);

			currentRLShoe.GetComponent<MeshRenderer>().enabled = true;
			currentRRShoe.GetComponent<MeshRenderer>().enabled = true;
			currentFLShoe.GetComponent<MeshRenderer>().enabled = true;
			currentFRShoe.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Hides the shoes named by the current currShoes, so it must run before that value changes;
	/// once resetOutfit has set -1, the guard skips it.
	/// </summary>
	public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
	{
		if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
		{
			currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);
			currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray [UserPrefs.catData [UserPrefs.playerID].currShoes]);

			currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
			currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
			currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
			currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
		}
	}



	/// <summary>
	/// Only clears the saved indices and touches no renderer, so hide the shown meshes first, while
	/// their indices are still known.
	/// </summary>
	public void resetOutfit()
	{
		UserPrefs.catData [UserPrefs.playerID].currHat = -1;
		UserPrefs.catData [UserPrefs.playerID].currGlasses = -1;
		UserPrefs.catData [UserPrefs.playerID].currShoes = -1;
	}

	/// <summary>
	/// Hides every hat and glasses entry by name rather than only the saved ones. It loops over
	/// hatArray's length for both arrays, which works because both have five entries, and missing
	/// children are skipped by the null checks. It then clears currShoes for index and reapplies
	/// that index's hair texture.
	/// </summary>
	public void hideOutfit(int index, Transform hatContainer, Transform glassesContainer, Transform hairContainer)
	{
		for (int i = 0; i < hatArray.Length; i++)
		{
			currentHat = hatContainer.FindChild(hatArray [i]);
			currentGlasses = glassesContainer.FindChild(glassesArray [i]);

			if (currentHat != null)
			{
				currentHat.GetComponent<MeshRenderer>().enabled = false;
			}
			if (currentGlasses != null)
			{
				if (i != 0)
				{
					for (int k = 0; k < currentGlasses.childCount; k++)
					{
						currentGlasses.GetChild(k).GetComponent<MeshRenderer>().enabled = false;
					}
				} else {
					currentGlasses.GetComponent<MeshRenderer>().enabled = false;
				}
			}
		}
		UserPrefs.catData [index].currShoes = -1;
		hairContainer.GetComponent<HairTextureHandler> ().setHairTexture (index);

	}

	/// <summary>
	/// For glasses other than entry 0 the renderers sit on children, as in resetGlasses.
	/// </summary>
	public void hideOutfitNormal()
	{
		// Works only from the cached transforms, so it hides nothing until a set, reset or
		// hideOutfit call has filled them.
		if (currentHat != null)
		{
			currentHat.GetComponent<MeshRenderer>().enabled = false;
		}
		if (currentGlasses != null)
		{
			// Compares by name because the cache keeps only the transform, not the index it came
			// from.
			if (currentGlasses.name != glassesArray[0])
			{
				for (int k = 0; k < currentGlasses.childCount; k++)
				{
					currentGlasses.GetChild(k).GetComponent<MeshRenderer>().enabled = false;
				}
			} else {
				currentGlasses.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	public void meow()
	{

	}
}
