/*
 * On Start, finds the hat, glasses and four shoe containers by fixed bone paths under this object,
 * then shows each outfit piece whose Variables flag is on. Each show or hide method passes its
 * container to the matching OutfitManager helper, which picks the child named for the saved item
 * index and toggles its MeshRenderer. The shoe methods act on all four feet together, and which
 * item appears is read from UserPrefs.catData for the current player.
 */
using UnityEngine;

public class FlufflyCatOutfitController : OutfitManager
{
	/// <summary>
	/// These paths must match the rig's bone hierarchy exactly: FindChild returns null for a path
	/// that does not exist, and the base helpers then call FindChild on that null container.
	/// </summary>
	private const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
	private const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
	private const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
	private const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
	private const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
	private const string fronRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";


	private Transform hatContainer;
	private Transform glassesContainer;
	private Transform rearLeftShoeContainer;
	private Transform rearRightShoeContainer;
	private Transform frontLeftShoeContainer;
	private Transform frontRightShoeContainer;

	// Use this for initialization
	void Start ()
	{
		// Container initialization
		hatContainer = this.gameObject.transform.FindChild(hatBody);
		glassesContainer = this.gameObject.transform.FindChild(glassesBody);
		rearLeftShoeContainer = this.gameObject.transform.FindChild(rearLeftShoeBody);
		rearRightShoeContainer = this.gameObject.transform.FindChild(rearRightShoeBody);
		frontLeftShoeContainer = this.gameObject.transform.FindChild(frontLeftShoeBody);
		frontRightShoeContainer = this.gameObject.transform.FindChild(fronRightShoeBody);

		// The containers are looked up first because every show method passes them straight into
		// the base helpers.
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

		if (Variables.isShoesOn)
		{
			// showShoes takes no index; setShoes reads the current player's currShoes itself.
			showShoes();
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

	// for Shoes
	public void showShoes()
	{
		setShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}
	
	public void hideShoes()
	{
		resetShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}
}
