/// <summary>
/// Tag names used to find scene objects, as ScoreManager does with Tags.manager through
/// GameObject.FindWithTag. Each value must equal a tag defined in the Unity project, letter for
/// letter and in the same case, or the lookup fails. Several names differ from their values:
/// LevelThankYou holds "LevelThankyou", NoMoreAd holds "NoMoreAds" and lbl_GemssPriceSS holds
/// "lbl_GemsPriceSS". The value is what Unity compares. defaultPosition has the same value as
/// Constants.DEFAULT_SPAWN_POS.
/// </summary>
public class Tags
{
	public const string joystick = "Joystick";
	public const string referrer="Referrer";
	public const string dogDialoguePanel = "DogDialoguePanel";
	public const string pointsOfInterest = "POI";
	public const string levels = "Levels";
	public const string mainCamera = "MainCamera";
	public const string cameraPositions = "CameraPositions";
	public const string player = "Player";
	public const string defaultPosition = "DefaultPosition";
	public const string playerDetection = "PlayerDetection";
	public const string enableDisable ="EnableDisable";
	public const string lbl_HintCount="lbl_HintCount";
	public const string BuyMoreHint="BuyMoreHint";
	public const string enemy="Enemy";
	public const string npcBull="NPCBull";
	public const string civilian = "Civilian";
	public const string fence = "Fence";
	public const string playerDetectionSphere = "PlayerDetectionSphere";
	public const string entranceCorridor = "EntranceCorridor";
	public const string hud = "Hud";
	public const string triggerSensitive = "TriggerSensitive";
	public const string challengeStartCounter="ChallengeStartCounter";
	public const string questPickPanel="QuestPickPanel";
	public const string lbl_QuestDescription="lbl_QuestDescription";
	public const string PlayerSelectionMenu = "PlayerSelectionMenu";
	public const string LevelThankYou = "LevelThankyou";
	public const string SelectionMode= "SelectionMode";
	public const string LevelFail = "LevelFail";
	public const string levelSelectionMenu= "LevelSelectionMenu";
	public const string lockedLevelSkip = "LockedLevelSkip";
	public const string LockedLevelScriptCoinVideo = "LockedLevelScriptCoinVideo";
	public const string SelectionModeUnlock = "SelectionModeUnlock";
	public const string AlignedArrow = "AlignedArrow";
	public const string NoMoreAd = "NoMoreAds";
	
	public const string building = "Building";
	public const string spawnPositions = "SpawnPositions";
	public const string bullFighterPositions="BullFighterPositions";
	public const string destinationWayPointObject="destinationWayPointObject";
	public const string tutorialArea="TutorialArea";
	public const string challengeAreas="ChallengeAreas";
	public const string tutorial="Tutorial";
	public const string manager="Manager";
	
	public const string TweetField="TweetField";
	public const string TweetPopUp="TweetPopup";
	
	public const string lbl_CoinsPriceSS = "lbl_CoinsPriceSS";
	public const string lbl_GemssPriceSS = "lbl_GemsPriceSS";

	public const string lbl_CoinsSelectionMenu = "lbl_CoinsSelectionMenu";
	public const string lbl_GemsSelectionMenu = "lbl_GemsSelectionMenu";

}
