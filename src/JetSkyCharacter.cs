/*
 * Controls a rider character. Hitting a Water-tagged object switches it to the Swim animation,
 * sets "UnderAttack" in AI memory and picks a RunningPoints target. Hitting a Land-tagged object
 * sets "OnLand" and turns on the LateUpdate check, which re-picks the target whenever the
 * character comes within 2 units. Rig and Anim must be assigned in the inspector, since Start
 * already writes a target through Rig.
 */
using UnityEngine;
using RAIN.Core;

public class JetSkyCharacter : MonoBehaviour
{
    public Animator Anim;
    bool MovementActive;
    Refrences Data;
    int RandomNumber;
    public AIRig Rig;
	// Use this for initialization
	void Start () 
	{
        Data = FindObjectOfType<Refrences>();
        // The target check stays off until Land contact, so no re-picking happens before then.
        MovementActive = false;
        GenerateRandomNumber();
 
	}
	void LateUpdate () 
	{
        if (MovementActive)
        {
            if (Vector3.Distance(transform.position,
                Data.RunningPoints[RandomNumber].transform.position) < 2.0f)
            {
                GenerateRandomNumber();
            }
        }

	}

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Water"))
        {
            Anim.SetBool("Swim", true);
            GenerateRandomNumber();
            Rig.AI.WorkingMemory.SetItem("UnderAttack", true);
        }

        if (collide.gameObject.CompareTag("Land"))
        {
            Rig.AI.WorkingMemory.SetItem("OnLand", true);
            MovementActive = true;
        }
    }

    public void GenerateRandomNumber()
    {
        // The exclusive maximum keeps the index between 0 and Length-1.
        RandomNumber = Random.Range(0, Data.RunningPoints.Length);
        Rig.AI.WorkingMemory.SetItem("Target", Data.RunningPoints[RandomNumber]);
    }
}
