using UnityEngine;
using UnityEngine.UI;

// On "btn_Back" of the selection menu: sizes the ropes the outfit toggles hang from and shows what
// the current player's chosen outfit costs next to the coins and gems the player has.
public class SelectionMenuHandler : MonoBehaviour
{
	// One rope a toggle group; each is stretched along y to hold that group's items.
	public Transform hatsRope;
	public Transform glassesRope;
	public Transform hairRope;
	public float ropeLengthPerItem = 1f;

	void Start()
	{
		UpdateBuyLabels();
	}

	public void updateRope()
	{
		SetRopeLength(hatsRope, Variables.totalHats);
		SetRopeLength(glassesRope, Variables.totalGlasses);
		SetRopeLength(hairRope, Variables.totalShoes);
	}

	void SetRopeLength(Transform rope, int items)
	{
		if (rope == null)
		{
			return;
		}
		Vector3 scale = rope.localScale;
		scale.y = items * ropeLengthPerItem;
		rope.localScale = scale;
	}

	// The price of the worn items the player has not unlocked yet (hair is kept in currShoes and
	// priced from the shoe arrays).
	public void UpdateBuyLabels()
	{
		int coins = 0;
		int gems = 0;
		if (UserPrefs.catData != null && UserPrefs.playerID < UserPrefs.catData.Count)
		{
			Cat cat = UserPrefs.catData[UserPrefs.playerID];
			AddPrice(cat.currHat, cat.unlockedHats, Constants.hatPriceCoins, Constants.hatPriceGems, ref coins, ref gems);
			AddPrice(cat.currGlasses, cat.unlockedGlasses, Constants.glassesPriceCoins, Constants.glassesPriceGems, ref coins, ref gems);
			AddPrice(cat.currShoes, cat.unlockedShoes, Constants.shoesPriceCoins, Constants.shoesPriceGems, ref coins, ref gems);
		}
		SetLabel(Tags.lbl_CoinsPriceSS, coins.ToString());
		SetLabel(Tags.lbl_GemssPriceSS, gems.ToString());
		SetLabel(Tags.lbl_CoinsSelectionMenu, UserPrefs.totalCoins.ToString());
		SetLabel(Tags.lbl_GemsSelectionMenu, UserPrefs.totalGems.ToString());
	}

	void AddPrice(int item, bool[] unlocked, int[] priceCoins, int[] priceGems, ref int coins, ref int gems)
	{
		if (item < 0 || item >= priceCoins.Length || item >= unlocked.Length || unlocked[item])
		{
			return;
		}
		coins += priceCoins[item];
		gems += priceGems[item];
	}

	void SetLabel(string tag, string value)
	{
		GameObject label = GameObject.FindWithTag(tag);
		if (label != null)
		{
			label.GetComponent<Text>().text = value;
		}
	}
}
