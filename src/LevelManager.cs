/*
 * Sets up the current level when the scene loads. Awake runs a fixed order of steps: it sets
 * collision rules, zeroes the static counters, builds the per-level tables and reads the type and
 * area for UserPrefs.currentLevel. It then activates that level object and spawns and places the
 * player. levelType, killCount and totalEscaped are public static, so they are shared beyond this
 * instance. CheckKills compares killCount with Constants.TARGET for the current level.
 * UserPrefs.currentLevel indexes levels, spawnPositions and both dictionaries, so it must be in
 * range for each.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LevelManager : MonoBehaviour {

    enum LevelArea{
        OUTSIDE,
        INSIDE,
        BOTH
    }

    public enum LevelType {
        KILL_BASED,//kill based , kill X bullfighters and Y civilians to proceed
        TIME_BASED,//time based , win before time runs out to proceed
        MIXED,//time based or kill based as in choice
        FREE_MODE,//all time based
    }

    [SerializeField] private GameObject playerPrefab;
    [SerializeField] private Material[] skins;
    [SerializeField] private Transform[] spawnPositions;
    [SerializeField] private GameObject[] levels;
    [SerializeField] private GameObject civiliansOutside;
    [SerializeField] private GameObject civiliansArena;

    public static LevelType levelType;
    private LevelArea levelArea;
    public static Kills killCount;
    public static int totalEscaped;

    private Dictionary<int, LevelType> levelTypeData;
    private Dictionary<int, LevelArea> levelAreaData;

    private GameObject player;

    /// <summary>
    /// Order matters: AssignLevelType must fill the dictionaries before GetLevelType reads them,
    /// and SpawnPlayer must create player before PositionPlayer uses it.
    /// </summary>
    void Awake()
    {
        SetRules();
        ResetValues();
        AssignLevelType();
        GetLevelType();
        StartLevel();
        SpawnPlayer();
        PositionPlayer();
    }

    void SetRules()
    {
        // IgnoreLayerCollision changes the global layer collision matrix, so layers 8 and 9 stop
        // colliding everywhere, not just for this object.
        Physics.IgnoreLayerCollision(8, 9);
    }

    void ResetValues()
    {
        // Static fields keep their values across scene loads, so they are zeroed on each load.
        LevelManager.totalEscaped = 0;

        LevelManager.killCount.bullFighterKillCount = 0;
        LevelManager.killCount.civilianKillCount = 0;
    }

    void SpawnPlayer()
    {
        // The spawn transform uses the same currentLevel index as levels and the level tables.
        player = (GameObject)Instantiate(playerPrefab, spawnPositions[UserPrefs.currentLevel].position, spawnPositions[UserPrefs.currentLevel].rotation);

        // With no skins assigned, the prefab keeps its own material; otherwise playerID must be a
        // valid index into skins.
        if (skins.Length.Equals(0))
            return;

        player.GetComponentInChildren<SkinnedMeshRenderer>().material = skins[UserPrefs.playerID];
    }

    void PositionPlayer()
    {
        player.transform.position = spawnPositions[UserPrefs.currentLevel].position;
        player.transform.rotation = spawnPositions[UserPrefs.currentLevel].rotation;
    }

    void StartLevel()
    {
        // Only the current entry is switched on; the other entries in levels are not touched here.
        levels[UserPrefs.currentLevel].SetActive(true);
    }

    void AssignLevelType()
    {
        // The tables are rebuilt on every Awake. Add throws on a duplicate key, so each index
        // appears once per table. Keys 0 to 18 cover 19 levels, and any other currentLevel makes
        // GetLevelType throw KeyNotFoundException.
        levelTypeData = new Dictionary<int, LevelType>();

        //0 - 2
        levelTypeData.Add(0, LevelType.KILL_BASED);
        levelTypeData.Add(1, LevelType.KILL_BASED);
        levelTypeData.Add(2, LevelType.KILL_BASED);

        //3
        levelTypeData.Add(3, LevelType.TIME_BASED);

        //4
        levelTypeData.Add(4, LevelType.MIXED);

        //5
        levelTypeData.Add(5, LevelType.KILL_BASED);

        //6 - 7
        levelTypeData.Add(6, LevelType.MIXED);
        levelTypeData.Add(7, LevelType.MIXED);

        //8
        levelTypeData.Add(8, LevelType.TIME_BASED);

        //9-17
        levelTypeData.Add(9, LevelType.MIXED);
        levelTypeData.Add(10, LevelType.MIXED);
        levelTypeData.Add(11, LevelType.MIXED);
        levelTypeData.Add(12, LevelType.MIXED);
        levelTypeData.Add(13, LevelType.MIXED);
        levelTypeData.Add(14, LevelType.MIXED);
        levelTypeData.Add(15, LevelType.MIXED);
        levelTypeData.Add(16, LevelType.MIXED);
        levelTypeData.Add(17, LevelType.MIXED);

        //18
        levelTypeData.Add(18, LevelType.FREE_MODE);

        // The area decides which civilian groups are enabled in GetLevelType.
        levelAreaData = new Dictionary<int, LevelArea>();

        //0
        levelAreaData.Add(0, LevelArea.OUTSIDE);

        //1
        levelAreaData.Add(1, LevelArea.BOTH);

        //2 - 4
        levelAreaData.Add(2, LevelArea.INSIDE);
        levelAreaData.Add(3, LevelArea.INSIDE);
        levelAreaData.Add(4, LevelArea.INSIDE);

        //5
        levelAreaData.Add(5, LevelArea.OUTSIDE);

        //6 - 10
        levelAreaData.Add(6, LevelArea.INSIDE);
        levelAreaData.Add(7, LevelArea.INSIDE);
        levelAreaData.Add(8, LevelArea.INSIDE);
        levelAreaData.Add(9, LevelArea.INSIDE);
        levelAreaData.Add(10, LevelArea.INSIDE);

        //11
        levelAreaData.Add(11, LevelArea.BOTH);

        //12 - 14
        levelAreaData.Add(12, LevelArea.INSIDE);
        levelAreaData.Add(13, LevelArea.INSIDE);
        levelAreaData.Add(14, LevelArea.INSIDE);

        //15
        levelAreaData.Add(15, LevelArea.BOTH);

        //16 - 18
        levelAreaData.Add(16, LevelArea.INSIDE);
        levelAreaData.Add(17, LevelArea.INSIDE);
        levelAreaData.Add(18, LevelArea.INSIDE);
    }

    void GetLevelType()
    {
        // For example, currentLevel 11 gives MIXED and BOTH, so both civilian groups end up
        // active.
        levelType = levelTypeData[UserPrefs.currentLevel];
        levelArea = levelAreaData[UserPrefs.currentLevel];

        // Each branch sets both groups explicitly, so neither keeps its scene-saved active state.
        if(levelArea.Equals(LevelArea.INSIDE)){
            civiliansArena.SetActive(true);
            civiliansOutside.SetActive(false);
        } else if(levelArea.Equals(LevelArea.OUTSIDE)){
            civiliansArena.SetActive(false);
            civiliansOutside.SetActive(true);
        } else if(levelArea.Equals(LevelArea.BOTH)){
            civiliansArena.SetActive(true);
            civiliansOutside.SetActive(true);
        }
    }

    /// <summary>
    /// Both targets must be met. If the target is 3 bullfighters and 0 civilians, 3 and 0 kills
    /// pass, but 2 and 5 fail.
    /// </summary>
    public static bool CheckKills()
    {
        bool status = false;

        if(killCount.bullFighterKillCount >= Constants.TARGET[UserPrefs.currentLevel].bullFighterKillCount &&
           killCount.civilianKillCount >= Constants.TARGET[UserPrefs.currentLevel].civilianKillCount){
            status = true;
        }

        return status;
    }
}
