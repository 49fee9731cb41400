/*
 * Makes an AI rig wander between randomly chosen AnimalRunningPoints from the scene's Refrences
 * object. The chosen point is written to working memory as "Target" and re-picked once within 2
 * units, and the player is stored as "Player". DontRunChildTrigger records whether the player is
 * inside this object's own trigger; front-collider children read it. Awake must find Data and Rig
 * before Start uses them.
 */
using UnityEngine;
using RAIN.Core;

public class IdleToRunAnimal : MonoBehaviour
{

    int RandomNumber;
    Refrences Data;
    AIRig Rig;
    [HideInInspector]
    public bool DontRunChildTrigger;
    void Awake()
    {
        Data = FindObjectOfType<Refrences>();
        Rig = GetComponentInChildren<AIRig>();
    }
    void Start()
    {
        GenrateRandomPath();
        Rig.AI.WorkingMemory.SetItem("Player", Data.Player);
    }

    void LateUpdate()
    {
        if (Vector3.Distance(transform.position, Data.AnimalRunningPoints[RandomNumber].transform.position) < 2.0f)
        {
            GenrateRandomPath();
        }
    }
    public void GenrateRandomPath()
    {
        // Integer Random.Range excludes the maximum, giving an index from 0 to Length-1. The same
        // point can be drawn twice in a row.
        RandomNumber = Random.Range(0, Data.AnimalRunningPoints.Length);
        Rig.AI.WorkingMemory.SetItem("Target", Data.AnimalRunningPoints[RandomNumber]);
    }

    void OnTriggerEnter(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            DontRunChildTrigger = true;
        }
    }
    void OnTriggerExit(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            DontRunChildTrigger = false;
        }
    }
}
