/*
 * Handles the buttons of a popup that buys a player character with coins. On yes, the price of the
 * selected UserPrefs.playerID is checked; if it is affordable, the coins are deducted, the unlock
 * is saved and logged, the selection menu's PlayerBuyController refreshes its buttons, buy panel
 * and coin total, and the popup is destroyed. When IsSourcePlayBtn is set, a successful purchase
 * also moves to the next menu. Too few coins switches the game to the out-of-coins state, IDs
 * other than 1, 2 and 3 do nothing on yes, and any other button only closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpController : MonoBehaviour
{
    /// <summary>
    /// Coin icons for the selection buttons; playerID 1 hides playerTwoSelect, 2 hides
    /// playerThreeSelectCoin and 3 hides playerFourSelectCoin.
    /// </summary>
    public Image playerThreeSelectCoin;
    public Image playerFourSelectCoin;
    public Image playerTwoSelect;
    /// <summary>
    /// Set by whoever opens the popup; decides whether a purchase continues to the next menu.
    /// </summary>
    private bool isSourcePlayBtn = false;

    public bool IsSourcePlayBtn
    {
        get
        {
            return isSourcePlayBtn;
        }

        set
        {
            isSourcePlayBtn = value;
        }
    }

    public Text buyText;
    public Image coinsSprite;

    private string coinsUnlockText = "Unlock Texture\nfor\n\t    150 Coins?";
    private string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";

    private void Start()
    {
    }

    public void onBtnClick(GameObject sender)
    {
        if (sender.name.Equals("btn_Yes"))
        {
            if (UserPrefs.playerID == 1)
            {
                // Example: with 200 coins and a price of 150 the purchase leaves 50; with 100
                // coins nothing is deducted and the popup stays open.
                if (UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID])
                {
                    UserPrefs.totalCoins -= Constants.PLAYER_PRICES[UserPrefs.playerID];
                    playerTwoSelect.enabled = false;
                    UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
                    // Coins and the unlock flag are both changed before Save, so they persist
                    // together.
                    UserPrefs.Save();
                    GAManager.Instance.LogDesignEvent("PlayerSelection:" + UserPrefs.playerID);
                    PlayerBuyController tmp = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
                    tmp.setButtonsStatus();
                    tmp.setBuyPanel();
                    tmp.setTotalCoins();
                    destroyBuyMenu();
                    if (isSourcePlayBtn)
                    {
                        MenuManager.Instance.SwitchNextMenu();
                    }
                }
                else
                {
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
                }
            }
            if (UserPrefs.playerID == 2)
            {
                if (UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID])
                {
                    UserPrefs.totalCoins -= Constants.PLAYER_PRICES[UserPrefs.playerID];
                    playerThreeSelectCoin.enabled = false;
                    UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
                    UserPrefs.Save();
                    GAManager.Instance.LogDesignEvent("PlayerSelection:" + UserPrefs.playerID);
                    PlayerBuyController tmp = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
                    tmp.setButtonsStatus();
                    tmp.setBuyPanel();
                    tmp.setTotalCoins();
                    destroyBuyMenu();
                    if (isSourcePlayBtn)
                    {
                        MenuManager.Instance.SwitchNextMenu();
                    }
                }
                else
                {
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
                }
            }
            if (UserPrefs.playerID == 3)
            {
                if (UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID])
                {
                    UserPrefs.totalCoins -= Constants.PLAYER_PRICES[UserPrefs.playerID];
                    playerFourSelectCoin.enabled = false;
                    UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
                    UserPrefs.Save();
                    GAManager.Instance.LogDesignEvent("PlayerSelection:" + UserPrefs.playerID);
                    PlayerBuyController tmp = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
                    tmp.setButtonsStatus();
                    tmp.setBuyPanel();
                    tmp.setTotalCoins();
                    destroyBuyMenu();
                    if (isSourcePlayBtn)
                    {
                        MenuManager.Instance.SwitchNextMenu();
                    }
                }
                else
                {
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
                }
            }
        }
        else
        {
            // Any sender not named btn_Yes just dismisses the popup.
            destroyBuyMenu();
        }
    }

    private void destroyBuyMenu()
    {
        // Removes an object tagged BuyPopup, found by tag rather than through this component's own
        // object.
        Destroy(GameObject.FindWithTag("BuyPopup"));
    }

    private void purchasePackage()
    {
        // Asks GameManager to buy the unlock-all-players package instead of spending coins.
        GameManager.Instance.PurchasePackage(Constants.PACKAGE_UNLOCK_ALL_PLAYERS);
    }
}
