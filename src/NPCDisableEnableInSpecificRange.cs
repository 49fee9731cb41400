/*
 * Trigger volume that wakes NPCs when they enter it and puts them to sleep when they leave. On
 * entry it turns off the legacy Animation and turns on the Animator, the AIRig, DeAttachParent,
 * Jet_Ski_Move and at most one movement script and one front-trigger script. Exit turns those same
 * components off again and makes the Rigidbody kinematic.
 */
using UnityEngine;

public class NPCDisableEnableInSpecificRange : MonoBehaviour
{
    /// <summary>
    /// Every lookup is on the colliding object itself, except the AIRig, which is also searched for
    /// in its children.
    /// </summary>
    void OnTriggerEnter(Collider collide)
    {

        if (collide.gameObject.GetComponent<Animation>())
        {
            // The legacy Animation is switched off as the Animator is switched on further down.
            collide.gameObject.GetComponent<Animation>().enabled = false;

        }
        if (collide.gameObject.GetComponent<DeAttachParent>())
        {
            collide.gameObject.GetComponent<DeAttachParent>().enabled = true;

        }
        if (collide.gameObject.GetComponent<Rigidbody>())
        {

        }
        if (collide.gameObject.GetComponentInChildren<RAIN.Core.AIRig>())
        {
            collide.gameObject.GetComponentInChildren<RAIN.Core.AIRig>().enabled = true;

        }
        if (collide.gameObject.GetComponent<Animator>())
        {
            collide.gameObject.GetComponent<Animator>().enabled = true;

        }

        // Only the first match in this chain is enabled, e.g. an object with both
        // RandomTargetSelection and StartSwimming gets only RandomTargetSelection enabled.
        if (collide.gameObject.GetComponent<RandomTargetSelection>())
        {
            collide.gameObject.GetComponent<RandomTargetSelection>().enabled = true;

        }
        else if (collide.gameObject.GetComponent<StartSwimming>())
        {
            collide.gameObject.GetComponent<StartSwimming>().enabled = true;

        }
        else if (collide.gameObject.GetComponent<IdleToRunAnimal>())
        {
            collide.gameObject.GetComponent<IdleToRunAnimal>().enabled = true;
        }


        if (collide.gameObject.GetComponent<Jet_Ski_Move>())
        {
            collide.gameObject.GetComponent<Jet_Ski_Move>().enabled = true;

        }
        // Same first-match rule for the front-collider scripts, in the order
        // ChangePathFrontColliderTrigger, IdleToRunAnimalFrontCollider,
        // SwimChangePathTriggerCollider.
        if (collide.gameObject.GetComponent<ChangePathFrontColliderTrigger>())
        {
            collide.gameObject.GetComponent<ChangePathFrontColliderTrigger>().enabled = true;

        }
        else if (collide.gameObject.GetComponent<IdleToRunAnimalFrontCollider>())
        {
            collide.gameObject.GetComponent<IdleToRunAnimalFrontCollider>().enabled = true;

        }

        else if (collide.gameObject.GetComponent<SwimChangePathTriggerCollider>())
        {
            collide.gameObject.GetComponent<SwimChangePathTriggerCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Mirrors OnTriggerEnter and uses the same priority chains, so the script enabled on entry is
    /// the one disabled here.
    /// </summary>
    void OnTriggerExit(Collider collide)
    {

        if (collide.gameObject.GetComponent<DeAttachParent>())
        {
            collide.gameObject.GetComponent<DeAttachParent>().enabled = false;

        }
        if (collide.gameObject.GetComponent<Rigidbody>())
        {
            // Kinematic bodies are not moved by forces or gravity, so the object holds still while
            // it is out of range.
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;

        }
        if (collide.gameObject.GetComponentInChildren<RAIN.Core.AIRig>())
        {
            collide.gameObject.GetComponentInChildren<RAIN.Core.AIRig>().enabled = false;

        }
        if (collide.gameObject.GetComponent<Animator>())
        {
            collide.gameObject.GetComponent<Animator>().enabled = false;

        }

        if (collide.gameObject.GetComponent<RandomTargetSelection>())
        {
            collide.gameObject.GetComponent<RandomTargetSelection>().enabled = false;

        }
        else if (collide.gameObject.GetComponent<StartSwimming>())
        {
            collide.gameObject.GetComponent<StartSwimming>().enabled = false;

        }
        else if (collide.gameObject.GetComponent<IdleToRunAnimal>())
        {
            collide.gameObject.GetComponent<IdleToRunAnimal>().enabled = false;
        }
        if (collide.gameObject.GetComponent<Jet_Ski_Move>())
        {
            collide.gameObject.GetComponent<Jet_Ski_Move>().enabled = false;

        }

        if (collide.gameObject.GetComponent<ChangePathFrontColliderTrigger>())
        {
            collide.gameObject.GetComponent<ChangePathFrontColliderTrigger>().enabled = false;

        }
        else if (collide.gameObject.GetComponent<IdleToRunAnimalFrontCollider>())
        {
            collide.gameObject.GetComponent<IdleToRunAnimalFrontCollider>().enabled = false;

        }
        else if (collide.gameObject.GetComponent<SwimChangePathTriggerCollider>())
        {
            collide.gameObject.GetComponent<SwimChangePathTriggerCollider>().enabled = false;
        }
    }
}
