/*
 * At start, places the object tagged Player at the spawn point for the current level. The children
 * of LoinPositionParent are collected in sibling order and indexed by UserPrefs.currentLevel, so
 * child 0 serves level 0, child 1 level 1, and so on.
 */
using UnityEngine;


public class LoinGenration : MonoBehaviour
{
    Transform[] LoinPositionPerLevel;
    public Transform LoinPositionParent;


    public static Vector3 CrocodilePosition;
    public static Vector3 CrocodileRotation;
    Transform Player;

    void Awake()
    {
    }
    void GetPositions()
    {
        // UserPrefs.currentLevel must be below this child count, or the lookups in Start go out of
        // range.
        LoinPositionPerLevel = new Transform[LoinPositionParent.childCount];
        for (int i = 0; i < LoinPositionParent.childCount; i++)
        {

            LoinPositionPerLevel[i] = LoinPositionParent.GetChild(i);

        }
    }

    void Start()
    {
        GetPositions();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        Player.position = new Vector3(LoinPositionPerLevel[UserPrefs.currentLevel].position.x, LoinPositionPerLevel[UserPrefs.currentLevel].position.y, LoinPositionPerLevel[UserPrefs.currentLevel].position.z);
        // Only the yaw comes from the spawn point; the player keeps its own pitch and roll.
        Player.rotation = Quaternion.Euler(Player.eulerAngles.x, LoinPositionPerLevel[UserPrefs.currentLevel].eulerAngles.y, Player.eulerAngles.z);
    }

}
