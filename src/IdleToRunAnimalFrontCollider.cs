/*
 * When a Player-tagged collider touches this front trigger, the parent IdleToRunAnimal re-picks
 * its target. This is skipped while the player is already inside the parent's own trigger.
 */
using UnityEngine;

public class IdleToRunAnimalFrontCollider : MonoBehaviour
{

    IdleToRunAnimal obj;
    void Start()
    {
        obj = GetComponentInParent<IdleToRunAnimal>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            if (!obj.DontRunChildTrigger)
                obj.GenrateRandomPath();
        }
    }
}
