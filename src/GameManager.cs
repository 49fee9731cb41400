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

	private GameState previousGameState;
	private GameState currentGameState;
	private SoundState currentSoundState;
	private int RateUsCount;

	void Awake ()
	{
		
	}

	void Start ()
	{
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
		if (RateUsCount == 2 && state != GameState.MAINMENU && UserPrefs.isRatesUS == false) {
			RateUsCount = 0;
			Invoke ("InstRateUs", 1.0f);
		}

		SingeltonBase<SubMenuManager>.Instance.SwitchMenu (state);
		switch (currentGameState) {
		case GameState.INTRO:
			break;
		case GameState.MAINMENU:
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
		ChangeState (soundState);
		ChangeState (gameState);
	}

	public void PurchasePackage(string package){
		SingeltonBase<StoreManager>.Instance.PurchasePackage(package);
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

	public void SubmitScore(long vehiclesParked,long coinsCollected){
		SingeltonBase<GCManager>.Instance.ValidateScore(vehiclesParked,coinsCollected);
	}

	public void SubmitAchievement(){
		SingeltonBase<GCManager>.Instance.ValidateAchievement();
	}

	public void AddCoins(int coins){
		UserPrefs.totalCoins += coins;
		UserPrefs.coinsCollected += coins;
		UserPrefs.Save ();
	}

	public void AddGems(int gems){ 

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
	public void PurchaseProductResult (string package, bool result, string purchaseData, string signature) {

				LogGAEvent (package, result, purchaseData, signature);
				LogResourceEvent (package);

				if (result) {
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Shop:IAP:Success");
						UserPrefs.isIgnoreAds = true;
						SingeltonBase<SoundManager>.Instance.PlaySound ();
						if (package == "android.test.purchased") {
								Variables.currentPackageCoins = 2000;
								Variables.currentPackageGems = 0;
								AddCoins (2000);
								AddGems (0);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == "com.brilaro.mermaid.coins2500gems8") {
								Variables.currentPackageCoins = 2500;
                Variables.currentPackageGems = 8;

								AddCoins (2500);
								AddGems (8);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == "com.brilaro.mermaid.coins6500") {
								Variables.currentPackageCoins = 6000;
								Variables.currentPackageGems = 0;

								AddCoins (6000);
								AddGems (0);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == "com.brilaro.mermaid.gems35") {
								Variables.currentPackageCoins = 0;
								Variables.currentPackageGems = 35;

								AddCoins (0);
								AddGems (35);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == "com.brilaro.mermaid.coins7500gems45") {
								Variables.currentPackageCoins = 7500;
								Variables.currentPackageGems = 45;

								AddCoins (7500);
								AddGems (45);
								UserPrefs.isCoinsPurchsed = true;

						} else if (package == "com.brilaro.mermaid.vgpseatreasure") {
								Variables.currentPackageCoins = 7500;
								Variables.currentPackageGems = 45;

								AddCoins (7500);
								AddGems (45);
								UserPrefs.isCoinsPurchsed = true;

						}

						if(package == "com.brilaro.mountain.lion.rampage.unlockall")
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
		if (packageID == "android.test.purchased") {
			gems = 0;
			coins = 2000;
		} else if (packageID == "com.brilaro.mermaid.coins2500gems8") {
			gems = 8;
			coins = 2500;
		}else if(packageID == "com.brilaro.mermaid.coins6500"){
			gems = 0;
			coins = 6000;
		}else if(packageID == "com.brilaro.mermaid.gems35"){
			gems = 35;
			coins = 0;
		}else if(packageID == "com.brilaro.mermaid.coins7500gems45"){
			gems = 45;
			coins = 7500;
		}else if(packageID == "com.brilaro.mermaid.vgpseatreasure"){
			gems = 45;
			coins = 7500;
		}
		
	}

	private int GetPackagePrice(string package){
		int price = 0;
		if (package == "android.test.purchased") {
			price = 99;
		} else if (package == "com.brilaro.mermaid.coins2500gems8") {
			price = 99;
		}else if(package == "com.brilaro.mermaid.coins6500"){
			price = 299;
		}else if(package == "com.brilaro.mermaid.gems35"){
			price = 499;
		}else if(package == "com.brilaro.mermaid.coins7500gems45"){
			price = 999;
		}else if(package == "com.brilaro.mermaid.vgpseatreasure"){
			price = 799;
		}
		return price;
	}
}
