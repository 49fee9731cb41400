/*
 * Gathers the game's fixed settings in one class whose members other scripts read directly. These
 * include store product ids with the coins and gems each grants, achievement, leaderboard and ad
 * ids, scene names, per-level and per-challenge tables, shop prices, tutorial text, sound ids and
 * notification settings. const members are copied into each caller when compiled, so changing one
 * requires that calling code to be rebuilt. Fields that are static but neither const nor readonly,
 * such as AdsCounter, currentLevelType and the price arrays, are shared state that any script can
 * change while the game runs. readonly arrays fix only the reference, so their elements can still
 * be written.
 */
using UnityEngine;

public class Constants{

	//Payments public variable
	public const string INAPP_KEY="YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public const string INAPP_CURRENCY="USD";
	/// <summary>
	/// The value equals CURRENCY_TYPE_COIN followed by CURRENCY_TYPE_GEMS, the two constants just
	/// below, joined without a separator.
	/// </summary>
	public const string CURRENCY_TYPE="COINSGEMS";

	public const string CURRENCY_TYPE_COIN="COINS";
	public const string CURRENCY_TYPE_GEMS="GEMS";
	
	//Packages to purchase coins and gems
	public const string PACKAGE_1="android.test.purchased";
	/// <summary>
	/// Each PACKAGE_ id pairs by its suffix with a PACKAGE_..._COINS_AMOUNT and a
	/// PACKAGE_..._GEMS_AMOUNT constant below; PACKAGE_UNLOCK_ALL_PLAYERS has no amount pair.
	/// </summary>
	public const string PACKAGE_2="com.brilaro.mermaid.coins2500gems8";
	public const string PACKAGE_3="com.brilaro.mermaid.coins6500";
	public const string PACKAGE_4="com.brilaro.mermaid.gems35";
	public const string PACKAGE_5="com.brilaro.mermaid.coins7500gems45";
	public const string PACKAGE_VGP="com.brilaro.mermaid.vgpseatreasure";
	public const string PACKAGE_UNLOCK_ALL_PLAYERS="com.brilaro.mountain.lion.rampage.unlockall";
	
	//String coins/gems to be give to user
	
	public const int PACKAGE_1_COINS_AMOUNT=2000;
	/// <summary>
	/// For example, PACKAGE_4 grants 0 coins here and 35 gems in its gems constant, while
	/// PACKAGE_VGP grants the same 7500 coins and 45 gems as PACKAGE_5.
	/// </summary>
	public const int PACKAGE_2_COINS_AMOUNT=2500;
	public const int PACKAGE_3_COINS_AMOUNT=6000;
	public const int PACKAGE_4_COINS_AMOUNT=0;
	public const int PACKAGE_5_COINS_AMOUNT=7500;
	public const int PACKAGE_VGP_COINS_AMOUNT=7500;

	
	public const int PACKAGE_1_GEMS_AMOUNT=0;
	public const int PACKAGE_2_GEMS_AMOUNT=8;
	public const int PACKAGE_3_GEMS_AMOUNT=0;
	public const int PACKAGE_4_GEMS_AMOUNT=35;
	public const int PACKAGE_5_GEMS_AMOUNT=45;
	public const int PACKAGE_VGP_GEMS_AMOUNT=45;
	
	//Social media variables
	/***************************/
	/*  Social media variables */
	/***************************/
	public const int TWITTER_SHARE_REWARD=1;
	
	/// <summary>
	/// The explicit values 0 to 2 keep the mapping fixed when a level type is stored or compared as
	/// an int; casting 1 back gives BOAT_DESTRUCTION.
	/// </summary>
	public enum LevelType
	{
		HUMAN_KILLING = 0,
		BOAT_DESTRUCTION = 1,
		ANIMAL_KILLING = 2,
	}
	
	//Achievement and leaderboard ids
	public const string ACIDFBFAN = "YOUR_ACHIEVEMENT_ID_FBFAN";
	public const string ACIDSUPPORTER = "YOUR_ACHIEVEMENT_ID_SUPPORTER";
	public const string ACIDTWITTERANNOUNCER = "YOUR_ACHIEVEMENT_ID_TWITTERANNOUNCER";
	public const string ACIDRIDER = "YOUR_ACHIEVEMENT_ID_RIDER";
	public const string ACIDDRIVER = "YOUR_ACHIEVEMENT_ID_DRIVER";
	public const string ACIDPARKER = "YOUR_ACHIEVEMENT_ID_PARKER";
	public const string ACIDBUSMAN = "YOUR_ACHIEVEMENT_ID_BUSMAN";
	public const string ACIDHONKER = "YOUR_ACHIEVEMENT_ID_HONKER";
	public const string ACIDLASHER = "YOUR_ACHIEVEMENT_ID_LASHER";
	public const string ACIDCHAUFFEUR = "YOUR_ACHIEVEMENT_ID_CHAUFFEUR";
	public const string ACIDCABBY = "YOUR_ACHIEVEMENT_ID_CABBY"; 
	public const string ACIDTHIRLLLOVER = "YOUR_ACHIEVEMENT_ID_THRILLLOVER"; 
	public const string ACIDMASTERBLASTER="";  
	public const string ACIDTURNKEY="";  
	public const string ACIDEXPLORER = "YOUR_ACHIEVEMENT_ID_EXPLORER"; 
	public const string ACIDSHOPPINGKING=""; 
	public const string ACIDALLOUT=""; 
	public const string ACIDMANOFMEANS = "YOUR_ACHIEVEMENT_ID_MANOFMEANS"; 
    	
    	public const string LIDTHEBENEFACTOR = "YOUR_LEADERBOARD_ID_THEBENEFACTOR"; 
    	public const string LIDMASTERBLASTER = "YOUR_LEADERBOARD_ID_MASTERBLASTER"; 
	public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	
	public const string INTERSTITIAL_ID_ANDROID = "YOUR_INTERSTITIAL_ID_ANDROID" ; 
	public const string INTERSTITIAL_ID_IOS = "YOUR_INTERSTITIAL_ID_IOS" ; 
	public const string VIDEO_ID_ANDROID = "YOUR_VIDEO_ID_ANDROID" ; 
	public const string VIDEO_ID_IOS = "YOUR_VIDEO_ID_IOS" ; 
	
	public const string CROSS_PROMOTION_ID_ANDROID = "YOUR_CROSS_PROMOTION_ID_ANDROID" ; 
	public const string CROSS_PROMOTION_ID_IOS = "YOUR_CROSS_PROMOTION_ID_IOS" ; 
	public const string BANNER_ID_ANDROID = "" ; 
	public const string BANNER_ID_IOS = "" ; 
	
	public const string REWARDED_ADS_ID_ANDROID="rewardedVideoZone";
	public const string REWARDED_ADS_ID_IOS="rewardedVideoZone";
	
	//Twitter API keys for this game
	public const string twitter_consumer_key="YOUR_TWITTER_CONSUMER_KEY";
	public const string twitter_secret_key="YOUR_TWITTER_SECRET_KEY";
	
	//Links
	public const string GAME_BUNDLE_ID="com.brilaro.angry.bull2016";
	public const string FACEBOOK_LINK="http://www.facebook.com/YOUR_PAGE_ID";
	public const string TWITTER_LINK="http://www.twitter.com/Brilaro";
	public const string AMAZON_RATEUS_LINK="amzn://apps/android?p=com.brilaro.angry.bull2016";
	public const string iOS7AppStoreURLFormat="itms-apps://itunes.apple.com/app/idYOUR_APP_ID?at=YOUR_AFFILIATE_TOKEN";   
	public const string iOSAppStoreURLFormat="itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID";   
	public const string ANDROID_RATEUS_LINK="market://details?id=com.brilaro.angry.bull2016";
	
	//Ingame rewards
	public const int COINS_TO_SKIP_LEVEL = 50;
	public const int COINS_BONUS_TO_WATCH_AD = 200;
	public const int LEVEL_COMPLETE_REWARD = 50;
	
	//Scene names public variable
	public const string SCENE_PLUGINS = "Plugins";
	/// <summary>
	/// All three episode constants hold the same scene name, so loading any episode opens one scene
	/// and the episode cannot be told from the scene name alone.
	/// </summary>
	public const string SCENE_EPISODE1 = "Angry_Bull_env";
	public const string SCENE_EPISODE2 = "Angry_Bull_env";
	public const string SCENE_EPISODE3 = "Angry_Bull_env";
	public const string SCENE_MENU = "MenuScene";
	
	
	/// <summary>
	/// A static counter that starts at 0 and lives for the whole app session across scene loads;
	/// nothing in this class saves it.
	/// </summary>
	public static int AdsCounter=0;
	
	/// <summary>
	/// As an enum field with no initializer it starts at value 0, which is HUMAN_KILLING, until a
	/// script assigns another type.
	/// </summary>
	public static LevelType currentLevelType;
	
	/// <summary>
	/// Matches the 18 entries of LEVEL_TIME and of totalFoodPerLevel, a 1-by-18 rectangular array
	/// indexed as [0, i].
	/// </summary>
	public const int levelsPerEpisode = 18;
	//Text shared on twitter
	public const string tweetText = "Smash and attack as you feel the thrill of being a powerful beast. #mobile #game #AngryBull2016 from @Brilaro http://bit.ly/YOUR_LINK";
	
 	//Ach rewared count
    public const int ACIDFBFANCOMPLETEDREWARD=10;
  	/// <summary>
  	/// Each reward pairs by name with an ACID id above; several are 0, and ACIDTURNKEY and
  	/// ACIDALLOUT give the largest, 75.
  	/// </summary>
  	public const int ACIDSUPPORTERCOMPLETEDREWARD=10;
   	public const int ACIDTWITTERANNOUNCERCOMPLETEDREWARD=10;
   	public const int ACIDRIDERCOMPLETEDREWARD=5;
   	public const int ACIDDRIVERCOMPLETEDREWARD=10;
   	public const int ACIDPARKERCOMPLETEDREWARD=20;
   	public const int ACIDBUSMANCOMPLETEDREWARD=40;
   	public const int ACIDHONKERCOMPLETEDREWARD=5;
   	public const int ACIDLASHERCOMPLETEDREWARD=10;
   	public const int ACIDCHAUFFEURCOMPLETEDREWARD=15;  	
   	public const int ACIDCABBYCOMPLETEDREWARD=20; 
   	public const int ACIDTHIRLLLOVERCOMPLETEDREWARD=0; 
   	public const int ACIDMASTERBLASTERCOMPLETEDREWARD=50;  
   	public const int ACIDTURNKEYCOMPLETEDREWARD=75;
   	public const int ACIDEXPLORERCOMPLETEDREWARD=0; 
   	public const int ACIDSHOPPINGKINGCOMPLETEDREWARD=50; 
   	public const int ACIDALLOUTCOMPLETEDREWARD=75; 
   	public const int ACIDMANOFMEANSCOMPLETEDREWARD=0; 
    
	/// <summary>
	/// The five entries follow the order of NAVIGATION_TUTORIAL_ID through COLLECT_ITEM_TUTORIAL_ID
	/// (0 to 4) further down, so index 3 holds the attack text. The size tags are Unity rich text
	/// and only take effect on a text component with rich text enabled.
	/// </summary>
	public static readonly string[] TUTORIAL_DESCRIPTION = {"<size=60>Tutorial:</size>\n" +
			"<size=50>Move forward towards\ncheckpoint.</size>","<size=60>Tutorial:</size>\n" +
			"<size=50>Move upwards towards\ncheckpoint.</size>","<size=60>Tutorial:</size>\n" +
			"<size=50>Move downwards towards\ncheckpoint.</size>",
				"<size=60>Tutorial:</size>\n" +
			"<size=50>Press attack button to\nexecute melee attack.</size>",
				"<size=60>Tutorial:</size>\n" + "<size=50>Go near the item to\ncollect it.</size>"};

	//Publisher id
	public const string PUBLISHER_ID="YOUR_PUBLISHER_ID";
	//PLAY HAVEN
	public const string ANDROID_APP_TOKEN_PLAY_HAVEN="YOUR_ANDROID_PLAY_HAVEN_TOKEN";
	public const string ANDROID_APP_SECRET_PLAY_HAVEN="YOUR_ANDROID_PLAY_HAVEN_SECRET";
	
	public const string IOS_APP_TOKEN_PLAY_HAVEN="YOUR_IOS_PLAY_HAVEN_TOKEN";
	public const string IOS_APP_SECRET_PLAY_HAVEN="YOUR_IOS_PLAY_HAVEN_SECRET";
	//=================END OF PLAY HAVEN===================
	
	public static int[,] totalFoodPerLevel ={{2,2,3,4,5,6,7,7,8,8,9,9,10,11,11,9,12,13}};
	
	/// <summary>
	/// Unlike the const rewards, these challenge rewards and CHALLENGE_TIME are plain static
	/// fields. A script can change them at runtime, and every reader sees the change until the app
	/// restarts.
	/// </summary>
	public static int CHALLENGE_REWARD=50; 
	public static int CHALLENGE_GEMS_REWARD=4; 
	
	public static int CHALLENGE_TIME= 60;
	
	
	/// <summary>
	/// Jagged table of 11 rows holding 1 to 5 values each, read as CHALLENGE_TIMER[row][slot]. A
	/// slot past a row's length throws IndexOutOfRangeException; CHALLENGE_TIMER[10][1] is one
	/// example.
	/// </summary>
	public static readonly int[][] CHALLENGE_TIMER = {
		new int[]{150, 110, 110, 130},
		new int[]{300, 220, 300, 200},
		new int[]{110, 150, 140},
		new int[]{130, 150, 190, 230},
		new int[]{250, 210,170, 230, 250},
		new int[]{200, 240, 200, 350, 650},
		new int[]{200,150,120},
		new int[]{240,150,200},
		new int[]{170,210},
		new int[]{200, 200, 170},
		new int[]{200}
	};
	
	
	/// <summary>
	/// Same 11-row jagged layout as CHALLENGE_COINS and CHALLENGE_GEMS, whose row lengths match
	/// this one; for example, CHALLENGE_SCORES[4][2] is 250.
	/// </summary>
	public static readonly int[][] CHALLENGE_SCORES = {
		new int[]{50, 60, 50, 80},
		new int[]{60, 100, 70, 100},
		new int[]{40, 90, 120},
		new int[]{70, 160, 200, 210},
		new int[]{90, 170, 250, 300, 250},
		new int[]{50, 90, 180, 190, 200, 220},
		new int[]{60,60,70},
		new int[]{80,100,140},
		new int[]{80,160},
		new int[]{60,80,120},
		new int[]{100}
	};

	/// <summary>
	/// The last row holds one entry, so CHALLENGE_COINS[10][0] is 150 and is the only valid slot in
	/// that row.
	/// </summary>
	public static readonly int[][] CHALLENGE_COINS = {
		new int[]{20, 35, 20, 35},
		new int[]{30, 45, 35, 50},
		new int[]{20 ,25, 45},
		new int[]{20, 45, 60, 70},
		new int[]{30, 50, 80, 80, 70},
		new int[]{20, 35, 60 ,40 ,50 ,60},
		new int[]{60,60,70},
		new int[]{80,100,140},
		new int[]{80,160},
		new int[]{60,80,120},
		new int[]{150}
	};	
	
	/// <summary>
	/// Gem counts per challenge slot range from 0 to 2; CHALLENGE_GEMS[4][2] is the only 2.
	/// </summary>
	public static readonly int[][] CHALLENGE_GEMS = {
		new int[]{0,0,0,0},
		new int[]{0,1,0,0},
		new int[]{0,0,1},
		new int[]{0,1,1,0},
		new int[]{0,1, 2,1,1},
		new int[]{0,0,1, 1,1,1},
		new int[]{0,0,1},
		new int[]{0,1,1},
		new int[]{0,1},
		new int[]{0,0,1},
		new int[]{1}
	};	

	/// <summary>
	/// Holds 18 entries, one per index below levelsPerEpisode, all equal to 50, so any level index
	/// from 0 to 17 returns 50.
	/// </summary>
	public static readonly int[] LEVEL_TIME = {50, 50, 50, 50,
                                               50, 50, 50, 50,
                                               50, 50, 50, 50,
                                               50, 50, 50, 50, 50, 50};
	
	
	//Target to be achieved in each level (0 means no hunt)
	public static readonly Kills[] TARGET = {new Kills(0,1),new Kills(0,1),new Kills(0,2)
		,new Kills(1,0),new Kills(1,1),new Kills(0,3)
		,new Kills(3,4),new Kills(1,2),new Kills(3,0)
		,new Kills(3,3),new Kills(3,4),new Kills(3,5)
		,new Kills(4,4),new Kills(4,5),new Kills(4,6)
		,new Kills(4,7),new Kills(4,8), new Kills(4,8),new Kills(0,0)
	};
	
	/// <summary>
	/// Holds 19 entries, the same count as TARGET above, so both reach one index past
	/// levelsPerEpisode. The last entry is 100, at the same position as TARGET's last Kills(0,0).
	/// </summary>
	public static readonly int[] TOTAL_ALLOWABLE_ESCAPEES = {0,2,2,
		0,2,2,
		2,3,0,
		3,5,5,
        4,5,7,
		6,7,7, 100
	};
	/// <summary>
	/// Multiplying each count by its value gives 6×10 + 4×15 + 3×30 = 210 coins in all, plus 3×1 =
	/// 3 gems.
	/// </summary>
	public const int COIN_BROZE_CURRENCY=10;
	public const int COIN_GOLD_CURRENCY=15;
	public const int COIN_PLATINUM_CURRENCY=30;
	public const int GEM_CURRENCY=1;
	public const int TOTAL_BRONZE_COINS=6;
	public const int TOTAL_GOLD_COINS=4;
	public const int TOTAL_PLATINUM_COINS=3;
	public const int TOTAL_GEMS=3;
	public const int HINT_ON_PURCHASE=3;
	public const int HINT_PRICE=2;
	/// <summary>
	/// Eleven rows of quest texts, read as [row][slot], with row lengths following CHALLENGE_TIMER
	/// (4,4,3,4,5,5,3,3,2,3,1). A \n inside a string forces a line break where the text is shown.
	/// </summary>
	public static readonly string[][] CHALLENGE_DESCRIPTION = {

		new string[]{"Find Red Necklace.", 
					"Find White Crown", 
					"Find Lost Treasure", 
					"Find Big Pearl. \nLook for Sea Shells"
			},

		new string[]{"Explore the remnants of famous Ruins.", 
					 "There is a Lost Kingdom somewhere. Find it.",  
					 "Look Up for Ruby Necklace.",  
					 "Find Gold Crown enriched with beads."
			},
		new string[]{"Fishermen dropped some tasty food. Find and taste it. ", 
					"Travel to Mysterious Island", 
					"Take Sun Bath."
			},
		new string[]{"Get Green Crown",  
					 "Maybe it's time to decorate the home. Find Treasure and Jewels to make your home beautiful.", 
					 "Find Gold Necklace full of beads.",
					 "Continuing the decoration!. Find Mirror now."
			},
		new string[]{"Save the boy on sinking boat and lead him to an island", 
					 "I heard there are some Diamonds undersea. Get them for me.",  
					 "Ummm...Ok...Can you bring me some Rubies now.",  
					 "I love golden colored fish. Can you BRING me?",  
					 "Sea contains lost Treasure. I need Treasure Box. Help me."
			}   ,
			
		new string[]{"So...Hungry. Bring me something to Eat and we can be friends.", 
					 "Ok! Maybe I ate too much. I need some Herb Juice to get well.",  
					 "There is one shiny Golden Key nearby. Can you find it for me?? Please!!??",  
					 "Feeling Bored!! Want to RACE!!??",  
					 "My friend is lost. Can you guide him out of valley??."
			},	
		new string[]{"There are some Fruits. Can you bring them to me?",  
					 "There is a Roasted Crab. Can you bring it to me?",  
					 "Its like I'm always hungry. Bring me more food."
					},	
					
		new string[]{"I'm health concious. I need some Protein. Get me some.", 
					 "Bring me Gold Biscuits",  
					 "I'm not feeling well. Can you get me something to Heal myself?"
				},
		new string[]{"There is a book. It contains ummm...Black Magic. Find it.",  
					 "There are some Ancient Scrolls. Find it for educational purposes."
			},
		new string[]{"There are precious Trophies Nearby. Find them", 
					 "I saw some Energy Drinks. Get them.",  
					 "Find the Gold Coins lying nearby. Get rich or die Trying"
			},
		new string[]{"Save Sea Horse in the Cave"}
	};
	
	/// <summary>
	/// Eleven rows of digit strings in the same layout as CHALLENGE_SCORES. They are text, so
	/// numeric use needs int.Parse or a similar conversion first.
	/// </summary>
	public static readonly string[][] ARROW_TARGETS = {

		new string[]{"25", 
					"225", 
					"210", 
					"525"
			},

		new string[]{"150", 
					 "100", 
					 "435", 
					 "300"
			},
		new string[]{"9", 
					  "725", 
					  "625"
			},
		new string[]{"235",  
					 "430", 
					 "40", 
					 "200"
			},
		new string[]{"500", 
					 "1200", 
					 "1400", 
					 "1600", 
					 "210"
			},   
		new string[]{"600", 
					  "414", 
					  "121", 
					  "1900", 
					  "825", 
					  "123"
			},
		new string[]{"1500" , 
					 "1510", 
					 "1520"
			},
		new string[]{"1300", 
					 "1310", 
					 "1320"
			},
		new string[]{"1400", 
					 "1410"
			},	
		new string[]{"2000", 
					 "2010", 
					 "2020"
			},	
		new string[]{"5000" }
		};
	
	/// <summary>
	/// Two plain-text tips with no rich-text tags, unlike TUTORIAL_DESCRIPTION.
	/// </summary>
	public static readonly string[] TIPS = {"Directional arrow will always guide towards destination.",
											"Try different  outfits in selection menu."
	};
	
	/// <summary>
	/// Seven prices with index 0 free. PLAYER_NAME and PLAYER_DESCRIPTION hold three entries each,
	/// so only indexes 0 to 2 are valid in all three arrays.
	/// </summary>
	public static readonly int[] PLAYER_PRICES ={0,500,1000,1500,2000,2000, 2000};
	
	public static readonly string[] PLAYER_NAME = {"Name_1","Name_2","Name_3"};
	
	public static readonly string[] PLAYER_DESCRIPTION = {"A skilled predator and survivor.",
														  "The most powerful wolf ever existed on earth.",
														  "Half animal half machine. Does not need to eat anything to survive."
	};
	
	/// <summary>
	/// Ids 0 to 2 are all in range for PLAYER_NAME and PLAYER_DESCRIPTION.
	/// </summary>
	public const int T_REX_ID = 0;
	public const int VELOCIRAPTOR_ID = 1;
	public const int SPINOSAURUS_ID = 2;
	
	/// <summary>
	/// Each stat array holds nine values, the same length as catNames. The integer literals convert
	/// to float implicitly, and the arrays are mutable static state.
	/// </summary>
	public static float[] attack ={2, 3, 3,4,4,4, 5,7,8};
	public static float[] speed ={2, 2, 3, 4,4,5, 5,6,8};
	public static float[] jump ={3 ,3 ,4 ,3,4,4, 5, 5,7};
	
	public const string EMPTY_BODY = "EmptyBody";
	public const string CAMERA_COLLIDER = "CameraCollider";
	public const string DEFAULT_SPAWN_POS = "DefaultPosition";

	/// <summary>
	/// The first three names repeat PLAYER_NAME; the nine entries match the lengths of
	/// catPriceCoins and catPriceGems.
	/// </summary>
	public static readonly string[] catNames = {"Name_1", "Name_2", "Name_3","peaches", "poppy", "mittens", "misty", "smokey", "daisy"};

	/// <summary>
	/// The coin and gem price arrays share length and index. For example, index 8 costs 0 coins and
	/// 11 gems, and index 0 costs nothing in both.
	/// </summary>
	public static int[] catPriceCoins = {0, 700,850, 850, 1320, 1450, 920, 1700, 0};
	public static int[] catPriceGems = {0, 5,5, 2, 0, 0, 5, 0, 11};

	/// <summary>
	/// Hats, glasses and shoes each have coin and gem arrays of equal length (6, 5 and 5); every
	/// shoe costs 450 coins and 3 gems.
	/// </summary>
	public static int[] hatPriceCoins = {110, 150, 180, 210, 250, 0};
	public static int[] hatPriceGems ={  0, 1, 2, 2,2, 3};

	public static int[] glassesPriceCoins = {190, 210, 230, 290,300};
	public static int[] glassesPriceGems ={  0, 1, 2,2, 2};

	public static int[] shoesPriceCoins = {450, 450,450, 450, 450};
	public static int[] shoesPriceGems ={  3, 3,3, 3, 3};
   /// REQUIRED PALYER DEPENDNT VARIABLE

//Local notification setting Variables
	public  static long repeatingNotiTime=24;
	/// <summary>
	/// These longs and the two ids below are plain static fields; the ids 0 and 1 differ, so each
	/// notification kind has its own id.
	/// </summary>
	public  static long repeatingNotiTimeOut=96;
	public static long onceNotiTime=3;

	public  static int oneTimeNotiId=0;
	public  static int repeatNotiId=1;

	/// <summary>
	/// The notification title and texts can also be changed at runtime, since they are neither
	/// const nor readonly.
	/// </summary>
	public  static string notiHeading="Dino City Rampage 3D";
	public  static string onceNotiDescription="Dino is ready for action";
	public  static string repeatNotiDescription="Come back. Dino is hungry!";
	
	public const int STEATH_TIME = 10;
	
	/// <summary>
	/// Ids 0 to 4 line up in order with the five TUTORIAL_DESCRIPTION entries.
	/// </summary>
	public const int NAVIGATION_TUTORIAL_ID = 0;
	public const int UP_NAVIGATION_TUTORIAL_ID = 1;
	public const int DOWN_NAVIGATION_TUTORIAL_ID = 2;
	public const int ATTACK_TUTORIAL_ID = 3;
	public const int COLLECT_ITEM_TUTORIAL_ID = 4;
	
	/// <summary>
	/// Numbering restarts at 0 for player sounds, for scream and grunt sounds, and for the gun
	/// shot. The same number therefore appears in several groups and only has meaning within its
	/// own group.
	/// </summary>
	public const int PLAYER_RUN_SOUND_ID = 0;
	public const int PLAYER_WALK_SOUND_ID = 1;
	public const int PLAYER_ATTACK_SOUND_ID = 2;
	public const int PLAYER_SCRAP_SOUND_ID = 3;
	public const int PLAYER_MOO_SOUND_ID = 4;
	public const int MALE_SCREAM_SOUND_ID = 0;
	public const int FEMALE_SCREAM_SOUND_ID = 1;
	public const int MALE_GRUNT_SOUND_ID = 2;
	public const int MALE_SCREECH_SOUND_ID = 3;
	public const int GUN_SHOT_SOUND_ID = 0;
	
	public const int FREE_MODE_TIME = 120;
	
	
	public const int FREE_MODE_PER_HEAD_KILL_SCORE = 10;
	
	public const int CHALLENGES_PER_AREA = 12;
	
}
