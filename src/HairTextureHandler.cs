/*
 * Picks the mesh's material from the chosen cat's currShoes value, so its look follows the saved
 * choice.
 */
using UnityEngine;

public class HairTextureHandler : MonoBehaviour {

	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;

	public void setHairTexture(int indexOfPlayer)
	{
		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();

		// Values -1 to 3 map to material1 to material5, so currShoes 2 gives material4; any other
		// value leaves the current material in place.
		if (UserPrefs.catData[indexOfPlayer].currShoes == -1)
		{
			meshRenderer.material = material1;
		}
		else if (UserPrefs.catData[indexOfPlayer].currShoes == 0)
		{
			meshRenderer.material = material2;
		}
		else if (UserPrefs.catData[indexOfPlayer].currShoes == 1)
		{
			meshRenderer.material = material3;
		}
		else if (UserPrefs.catData[indexOfPlayer].currShoes == 2)
		{
			meshRenderer.material = material4;
		}
		else if (UserPrefs.catData[indexOfPlayer].currShoes == 3)
		{
			meshRenderer.material = material5;
		}
	}

}
