/*
 * Applies rewards after ad or coin actions. Each handler updates UserPrefs progress or GameManager
 * coins, saves, and destroys the popup found by tag. Some also change the game state, and every
 * handler ends by calling MenuManager.StartMenu.
 */
using UnityEngine;

public class RewardManager : SingletonForScripts<RewardManager>
{
    public void AdBasedUnlockLevel()
    {
        // currentEpisode is treated as 1-based: episode 1 adds one to index 0.
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
        UserPrefs.Save();

        // The tag is looked up again for Destroy, so the same object found here is removed only if
        // it still carries the tag.
        GameObject pop = GameObject.FindWithTag("LevelSelectionMenu");
        if (pop != null)
        {

            Destroy(GameObject.FindWithTag("LevelSelectionMenu"));
        }



        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);





        Destroy(GameObject.FindGameObjectWithTag("LockedLevelScriptCoinVideo"));
        MenuManager.Instance.StartMenu();
    }

    public void CurrencyBasedUnlockLevel()
    {
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
        // The coin deduction happens before Save, so both the unlock and the new balance are
        // persisted together.
        GameManager.Instance.SubtractCoins(Constants.COINS_TO_SKIP_LEVEL);
        UserPrefs.Save();
        GameObject pop = GameObject.FindWithTag("LevelSelectionMenu");
        if (pop != null)
        {
            Destroy(GameObject.FindWithTag("LevelSelectionMenu"));
        }

        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
        MenuManager.Instance.StartMenu();
    }

    public void ModeUnlockAd()
    {
        // Saves before the popup check. The loading screen and the scene load, after 0.2 seconds,
        // run only when the mode-unlock popup exists, while StartMenu runs in either case.
        UserPrefs.Save();
        GameObject pop = GameObject.FindWithTag("SelectionModeUnlock");
        if (pop != null)
        {
            Destroy(GameObject.FindWithTag("SelectionModeUnlock"));

            Instantiate(Resources.Load("uGUIMenus/Loading"));

            // Sets the level index to 18 before entering the LOADING state and starting the
            // delayed scene load.
            UserPrefs.currentLevel = 18;

            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
            StartCoroutine(MenuManager.Instance.LoadScene(0.2f));
        }
        MenuManager.Instance.StartMenu();
    }

    public void CoinsRewardOnAd()
    {
        GameManager.Instance.AddCoins(Constants.COINS_BONUS_TO_WATCH_AD);
        UserPrefs.Save();
        GameObject pop = GameObject.FindWithTag("PlayerSelectionMenu");
        if (pop != null)
        {
            Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
        }
        MenuManager.Instance.StartMenu();
    }

    public void PlayerUnlockAd()
    {
        UserPrefs.Save();
        GameObject pop = GameObject.FindWithTag("PlayerSelectionMenu");
        if (pop != null)
        {
            Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
        }

        MenuManager.Instance.StartMenu();
    }
}
