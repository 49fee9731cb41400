/*
 * Moves a jet ski through JetSkiMovePoints in order, storing the current point in AI memory as
 * "Target" and advancing once within 2 units. A Player collision disables the AI rig one second
 * later. The first such collision also detaches CharacterChild as a swimmer: it enables
 * CharacterAI and StartSwimming, pushes the swimmer forward, turns on its BoxCollider and resizes
 * that collider three seconds later.
 */
using UnityEngine;
using RAIN.Core;

public class Jet_Ski_Move : MonoBehaviour
{
    Animator anim;
    Refrences Data;
    public int RandomNumber;
    AIRig Rig;
    bool OnLand;
    public GameObject CharacterChild;

    public GameObject CharacterAI;
    void Awake()
    {
        Data = FindObjectOfType<Refrences>();
        anim = GetComponent<Animator>();
        Rig = GetComponentInChildren<AIRig>();

    }
    void Start()
    {
        // The first call increments RandomNumber, so an inspector value of 0 makes index 1 the
        // first target.
        GenrateRandomPath();
    }
    void LateUpdate()
    {
        if (Vector3.Distance(transform.position, Data.JetSkiMovePoints[RandomNumber].transform.position) < 2.0f)
        {
            GenrateRandomPath();
        }
    }
    public void GenrateRandomPath()
    {
        // The index steps sequentially and wraps. For example, with 4 points, index 3 becomes 4
        // and then resets to 0.
        RandomNumber += 1;
        if (RandomNumber >= Data.JetSkiMovePoints.Length)
        {
            RandomNumber = 0;
        }

        Rig.AI.WorkingMemory.SetItem("Target", Data.JetSkiMovePoints[RandomNumber]);
    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.transform.CompareTag("Player"))
        {
            Invoke("Stop_Ski", 1); ;
            // Once the child is unparented, this check fails, so later Player hits only schedule
            // Stop_Ski again.
            if (CharacterChild && CharacterChild.transform.parent != null)
            {
                CharacterChild.transform.parent = null;
                CharacterAI.SetActive(true);
                CharacterChild.GetComponent<StartSwimming>().enabled = true;

                // The push uses 100 units along the swimmer's own forward direction with the
                // default force mode.
                CharacterChild.GetComponent<Rigidbody>().AddForce(CharacterChild.transform.forward * 100);

                CharacterChild.GetComponent<BoxCollider>().enabled = true;
                Invoke("ResizeCollider", 3);
            }
        }
    }

    void ResizeCollider()
    {
        // Center and size are in the collider's local space and replace whatever it had.
        CharacterChild.GetComponent<BoxCollider>().center = new Vector3(-0.01652511f, 0.173135f, -0.03985627f);
        CharacterChild.GetComponent<BoxCollider>().size = new Vector3(0.2850138f, 0.3498826f, 1.825115f);
    }

    void Stop_Ski()
    {
        // Disabling the rig stops its AI from steering, but LateUpdate keeps updating the Target
        // entry.
        Rig.enabled = false;
    }

}
