/*
 * Keeps the game's current and previous GameState and its current SoundState, and passes each
 * state change on to the menu, ad, analytics and sound singletons. ChangeState stores the new
 * state first, so the menu switch and the main-menu ad rule both see the updated previous state.
 * The currency helpers change UserPrefs totals and save at once. PurchaseProductResult turns a
 * store result into coins, gems, unlocked players and a MenuManager callback.
 */
using UnityEngine;
using SimpleJSON;

public struct Kills 
{
	public int bullFighterKillCount;
	public int civilianKillCount;

	public Kills (int bullFighterKill, int civilianKill)
	{
		bullFighterKillCount = bullFighterKill;
		civilianKillCount = civilianKill;
	}
}

public class GameManager : SingeltonBase<GameManager> {
	
	/// <summary>
	/// True until the first MAINMENU entry shows an ad, so the first visit to the main menu shows
	/// an ad whatever state came before it.
	/// </summary>
	private bool gameLaunch = true;
	
	public enum GameState
	{
		INTRO,
		MAINMENU,
		EPISODEMENU,
		LEVELSELECTIONMENU,
		VEHICLESELECTIONMENU,
		CAMERAROTATION,
		CRASHED,
        TIMEOVER,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		LEVELSETTINGS,
		PAUSEMENU,
		THANKYOU,
		EPISODEUNLOCK,
		LOADING,
        REWARDMENU,
        UNLOCKALLLEVELS,
        LOCKEDLEVELUNLOCK,
        DOOROPENED,
        TUTORIAL,
        DOORCLOSED,
		ATTACKINSTRUCTIONS,
		Escape,
		EVOLVEMENU,
		FAMILYMENU,
        PLAYERSELECTIONMENU,
        BUYMOREHINTS,
		FREEMODE
	}

	public enum SoundState
	{
		HUMANKILLSOUND,
		BUTTONCLICKSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MENUSOUND,
		LEVELCOMPLETIONSOUND,
		LEVELUPSOUND,
		STINGBOMBSOUND,
		PREYEATSOUND,
		PLAYERATTACKSOUND,
		DIGSOUND,
		PLAYERRUNSOUND,
		PLAYERDEATHSOUND,
		WATERSPLASHSOUND,
		PLAYERHEALTHDOWNSOUND,
		PREYATTACKSOUND,
		PREYDEATHSOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		HITSOUND,
		UPGRADESOUND,
		THUNDERSOUND,
		RAINSOUND,
		NIGHTBGSOUND,
		GAMEPLAYSOUND,
		GUNSHOT,
		SCREAMSOUND,
		LEVELFAIL,
		GRABEATSOUND,
		PLAYEREATSOUND,
		NONE
	}

	public delegate void StateHandler (GameState state);
	public event StateHandler OnStateChange;

	/// <summary>
	/// Both start at INTRO, the enum's first value, because neither field is assigned before the
	/// first ChangeState.
	/// </summary>
	private GameState previousGameState;
	private GameState currentGameState;
	/// <summary>
	/// Starts as HUMANKILLSOUND, the first SoundState value, until ChangeState(SoundState) sets it.
	/// </summary>
	private SoundState currentSoundState;
	/// <summary>
	/// Counts GAMEPLAY entries since the last rate prompt was scheduled.
	/// </summary>
	private int RateUsCount;

	void Awake ()
	{
		
	}

	void Start ()
	{
		// Loading before the isSound check means the mute decision uses the saved setting, not
		// defaults.
		UserPrefs.Load ();
		Constants.AdsCounter = 0;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("GameLaunch:Splash");
		if (UserPrefs.isSound == false) {
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}
	}

	void Update ()
	{}

	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}

	public SoundState GetSoundState ()
	{
		return currentSoundState;
	}

	/// <summary>
	/// The old current state becomes the previous one, so calling this twice with the same state
	/// makes both fields equal.
	/// </summary>
	private void SetGameState (GameState state)
	{
		previousGameState = currentGameState;
		currentGameState = state;
	}

	private void SetSoundState (SoundState state)
	{
		currentSoundState = state;
	}

	private void InstRateUs ()
	{
	}

	public void ChangeState (GameState state)
	{
		SetGameState (state);		
		// The check runs before this call's own GAMEPLAY increment. Example: two GAMEPLAY entries
		// bring the count to 2; a later change to MAINMENU leaves it at 2, and the next change to
		// any other state resets it to 0 and schedules the prompt. If that state is GAMEPLAY, the
		// count then rises to 1.
		if (RateUsCount == 2 && state != GameState.MAINMENU && UserPrefs.isRatesUS == false) {
			RateUsCount = 0;
			// Invoke looks the method up by its name string, so renaming InstRateUs silently stops
			// this call.
			Invoke ("InstRateUs", 1.0f);
		}

		// Every state goes to SubMenuManager, even those with no case in the switch below.
		SingeltonBase<SubMenuManager>.Instance.SwitchMenu (state);
		switch (currentGameState) {
		case GameState.INTRO:
			break;
		case GameState.MAINMENU:
			// An ad is shown on returning to the main menu from player selection, the pause menu
			// or gameplay, or on the first entry after launch.
			if (SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.PLAYERSELECTIONMENU ||SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.PAUSEMENU || gameLaunch ||
			    SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.GAMEPLAY) {
				SingeltonBase<AdsManager>.Instance.DisplayAd ();
				gameLaunch = false;
			}
			break;
		case GameState.TIMEOVER:
			break;
		case GameState.PAUSED:
			break;
		case GameState.LEVELCOMPLETE:
			break;
		case GameState.GAMEPLAY:
			RateUsCount++;
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayArea:Start");
			// Each gameplay entry also requests an ad and logs a start event, in addition to
			// counting toward the rate prompt.
			SingeltonBase<AdsManager>.Instance.DisplayAd ();
			break;
		case GameState.CRASHED:
			break;
		}
	}

	public void ChangeState (SoundState soundState)
	{
		SetSoundState (soundState);
		SingeltonBase<SoundManager>.Instance.PlaySound();
	}

	public void ChangeState (SoundState soundState, GameState gameState)
	{
		// The sound state is set and played before the game state changes and the menu switches.
		ChangeState (soundState);
		ChangeState (gameState);
	}

	public void PurchasePackage(string package){
		SingeltonBase<StoreManager>.Instance.PurchasePackage(package);
		// The logged value comes from GetPackagePrice, so an unknown package logs
		// "Store:IAP:Try:0".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:IAP:Try:"+GetPackagePrice(package));
	}

	public void Restore(){
		SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions ();
	}

	public void ShowLeaderBoard(){
		SingeltonBase<GCManager>.Instance.ShowLeaderBoard();
	}
	public void GoogleSignIn(){
		SingeltonBase<GCManager>.Instance.GoogleSignIn();
	}

	public void ShowAchievements(){
		SingeltonBase<GCManager>.Instance.ShowAchievements();
	}

	public void SubmitScore(long score,long coinsCollected){
		SingeltonBase<GCManager>.Instance.ValidateScore(score,coinsCollected);
	}

	public void SubmitAchievement(){
		SingeltonBase<GCManager>.Instance.ValidateAchievement();
	}

	public void AddCoins(int coins){
		// Both the spendable total and the running collected count rise, and the change is saved
		// at once.
		UserPrefs.totalCoins += coins;
		UserPrefs.coinsCollected += coins;
		UserPrefs.Save ();
	}

	public void AddGems(int gems){ 

		// While Variables.challengeState is true, every call also adds CHALLENGE_GEMS_REWARD to
		// totalGems only, not to gemsCollected; this applies to purchase grants too.
		if (Variables.challengeState == true) {
						UserPrefs.totalGems += Constants.CHALLENGE_GEMS_REWARD;
				}

		UserPrefs.totalGems += gems;
		UserPrefs.gemsCollected += gems;
		UserPrefs.Save ();
	}

	public void SubtractCoins(int coins){
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save ();
	}

	public void SubtractGems(int gems){
		UserPrefs.totalGems -= gems;
		UserPrefs.Save ();
	}
	/// <summary>
	/// Analytics are logged whatever the result; only a successful result grants items, turns ads
	/// off and calls MenuManager.
	/// </summary>
	public void PurchaseProductResult (string package, bool result, string purchaseData, string signature) {

				LogGAEvent (package, result, purchaseData, signature);
				LogResourceEvent (package);

				if (result) {
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Shop:IAP:Success");
						UserPrefs.isIgnoreAds = true;
						SingeltonBase<SoundManager>.Instance.PlaySound ();
						// The package amounts go into Variables before the grant, and AddCoins and
						// AddGems each save on their own.
						if (package == Constants.PACKAGE_1) {
								Variables.currentPackageCoins = Constants.PACKAGE_1_COINS_AMOUNT;
								Variables.currentPackageGems = Constants.PACKAGE_1_GEMS_AMOUNT;
								AddCoins (Constants.PACKAGE_1_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_1_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == Constants.PACKAGE_2) {
								Variables.currentPackageCoins = Constants.PACKAGE_2_COINS_AMOUNT;
                Variables.currentPackageGems = Constants.PACKAGE_2_GEMS_AMOUNT;

								AddCoins (Constants.PACKAGE_2_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_2_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == Constants.PACKAGE_3) {
								Variables.currentPackageCoins = Constants.PACKAGE_3_COINS_AMOUNT;
								Variables.currentPackageGems = Constants.PACKAGE_3_GEMS_AMOUNT;

								AddCoins (Constants.PACKAGE_3_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_3_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == Constants.PACKAGE_4) {
								Variables.currentPackageCoins = Constants.PACKAGE_4_COINS_AMOUNT;
								Variables.currentPackageGems = Constants.PACKAGE_4_GEMS_AMOUNT;

								AddCoins (Constants.PACKAGE_4_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_4_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == Constants.PACKAGE_5) {
								Variables.currentPackageCoins = Constants.PACKAGE_5_COINS_AMOUNT;
								Variables.currentPackageGems = Constants.PACKAGE_5_GEMS_AMOUNT;

								AddCoins (Constants.PACKAGE_5_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_5_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == Constants.PACKAGE_VGP) {
								Variables.currentPackageCoins = Constants.PACKAGE_VGP_COINS_AMOUNT;
								Variables.currentPackageGems = Constants.PACKAGE_VGP_GEMS_AMOUNT;

								AddCoins (Constants.PACKAGE_VGP_COINS_AMOUNT);
								AddGems (Constants.PACKAGE_VGP_GEMS_AMOUNT);
								UserPrefs.isCoinsPurchsed = true;

						}

						// This is a separate if, not part of the chain above, so the unlock
						// package is checked after the coin and gem packages; it sets every entry
						// of playerUnlockArray and saves.
						if(package == Constants.PACKAGE_UNLOCK_ALL_PLAYERS)
		            	{
							for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) {
								UserPrefs.playerUnlockArray[i]=true;
							}	
							UserPrefs.Save ();
					}
						SingeltonBase<MenuManager>.Instance.PurchaseProductResult (package, result);


				}

	}

	private void LogGAEvent (string package, bool result, string purchaseData, string signature) {
		if (result) {
		} else {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:IAP:Fail:"+GetPackagePrice(package));
		}
	}

	private void LogResourceEvent (string packageID){
		int gems = 0;
		int coins = 0;
		if (packageID == Constants.PACKAGE_1) {
			gems = Constants.PACKAGE_1_GEMS_AMOUNT;
			coins = Constants.PACKAGE_1_COINS_AMOUNT;
		} else if (packageID == Constants.PACKAGE_2) {
			gems = Constants.PACKAGE_2_GEMS_AMOUNT;
			coins = Constants.PACKAGE_2_COINS_AMOUNT;
		}else if(packageID == Constants.PACKAGE_3){
			gems = Constants.PACKAGE_3_GEMS_AMOUNT;
			coins = Constants.PACKAGE_3_COINS_AMOUNT;
		}else if(packageID == Constants.PACKAGE_4){
			gems = Constants.PACKAGE_4_GEMS_AMOUNT;
			coins = Constants.PACKAGE_4_COINS_AMOUNT;
		}else if(packageID == Constants.PACKAGE_5){
			gems = Constants.PACKAGE_5_GEMS_AMOUNT;
			coins = Constants.PACKAGE_5_COINS_AMOUNT;
		}else if(packageID == Constants.PACKAGE_VGP){
			gems = Constants.PACKAGE_VGP_GEMS_AMOUNT;
			coins = Constants.PACKAGE_VGP_COINS_AMOUNT;
		}
		
	}

	/// <summary>
	/// Maps each known package to a fixed number used only in analytics event names; any other
	/// package returns 0.
	/// </summary>
	private int GetPackagePrice(string package){
		int price = 0;
		if (package == Constants.PACKAGE_1) {
			price = 99;
		} else if (package == Constants.PACKAGE_2) {
			price = 99;
		}else if(package == Constants.PACKAGE_3){
			price = 299;
		}else if(package == Constants.PACKAGE_4){
			price = 499;
		}else if(package == Constants.PACKAGE_5){
			price = 999;
		}else if(package == Constants.PACKAGE_VGP){
			price = 799;
		}
		return price;
	}
}
