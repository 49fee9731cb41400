/*
 * When a Player-tagged collider enters this front trigger, the parent RandomTargetSelection picks
 * a new random target. This is skipped while the parent's DontRunChildTrigger is set.
 */
using UnityEngine;

public class ChangePathFrontColliderTrigger : MonoBehaviour {

    RandomTargetSelection obj;
    void Awake()
    {
        obj = GetComponentInParent<RandomTargetSelection>();
    }

	void Update () 
	{
	
	}

    void OnTriggerEnter(Collider Collide)
    {
        if (Collide.CompareTag("Player"))
        {
            if (!obj.DontRunChildTrigger)
                obj.GenerateRandomNumber();
        }
    }
}
