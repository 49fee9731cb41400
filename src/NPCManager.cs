/*
 * Once at start, finds every collider within 150 units of the Player-tagged object and activates
 * each NPC among them. It also turns on the animator for those whose name lacks TropicalFishGroup.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour {

    const float detectionSphereRadius = 150f;

    const string tropicalFishGroup = "TropicalFishGroup";

    void Start ()
    {
        // FindWithTag returns null when nothing has the tag, and the next line would then throw.
        GameObject player = GameObject.FindWithTag("Player");

        Collider[] targetColliders = Physics.OverlapSphere(player.transform.position, detectionSphereRadius);

        for (int i = 0; i < targetColliders.Length; i++)
        {
            if(targetColliders[i].GetComponent<NPC>())
            {
                targetColliders[i].GetComponent<NPC>().setActiveStatus(true);

                if(!targetColliders[i].name.Contains(tropicalFishGroup))
                {
                    targetColliders[i].GetComponent<NPC>().getNPCAnimation().turnOnAnimator();
                }
            }
        }
    }
}
