/*
 * Sets up the player selection screen from UserPrefs. Start marks which player buttons are locked,
 * shows or hides the buy panel for the selected player with its coin price, and prints the coin
 * total.
 */
using UnityEngine;
using ZKWCryptoPlayerPrefs;
using UnityEngine.UI;

public class PlayerBuyController : MonoBehaviour {

    public GameObject[] playerButtons;
    public GameObject buyPanel;
    public Text playerPrice;
    public Text totalCoins;
    public Text playerUnlockText; 
    public Image coinsSprite;
    private string coinsUnlockText = "Unlock Texture\nfor\n\t    250 Coins?";
    private string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
    
	// Use this for initialization
	void Start () {
        setButtonsStatus();
        setBuyPanel();
        setTotalCoins();
    }
	
    public void setButtonsStatus()
    {
        // Child 0 of each button is shown while that player is locked and hidden once unlocked;
        // playerButtons needs at least as many entries as playerUnlockArray.
        for (int i=0; i < UserPrefs.playerUnlockArray.Length; i++)
        {
            if (UserPrefs.playerUnlockArray[i])
            {
                playerButtons[i].transform.GetChild(0).gameObject.SetActive(false);
            }else
            {
                playerButtons[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    public void setBuyPanel()
    {
       
        // An unlocked selection hides the panel; otherwise the price depends on playerID: 1 costs
        // 500 coins, 2 costs 1000, and any other id, including 0, falls through to 1500.
        if(UserPrefs.playerUnlockArray[UserPrefs.playerID])
        {
            buyPanel.SetActive(false);
        }
        else if(UserPrefs.playerID==1)
        {
            coinsUnlockText = "Unlock Texture\nfor\n\t    500 Coins?";
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
        }
        else if(UserPrefs.playerID == 2)
        {
            coinsUnlockText = "Unlock Texture\nfor\n\t    1000 Coins?";
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
        }
        else
        {
            coinsUnlockText = "Unlock Texture\nfor\n\t    1500 Coins?";
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
        }
    }

    public void setTotalCoins()
    {
        totalCoins.text = UserPrefs.totalCoins.ToString();
    }
}
