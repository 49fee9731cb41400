/*
 * Attack button handlers. Each one sets its bool on the Player-tagged Animator and raises KillIt
 * on the scene's NPCDetectorCougarEdition for one second. DisableKillIt lowers KillIt again.
 */
using UnityEngine;

public class TempGamePlayButtonScipt : MonoBehaviour
{
    public Animator anim;
    public NPCDetectorCougarEdition NPCDetectByCougar;
    void Awake()
    {
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        NPCDetectByCougar = FindObjectOfType<NPCDetectorCougarEdition>();

    }
    void Update()
    {


    }
    public void JumpAttack()
    {
        // JumpAttack is not cleared in this file. NormalAttack is cleared by
        // NPCDetectorCougarEdition.ResetMoveControl.
        anim.SetBool("JumpAttack", true);
        NPCDetectByCougar.KillIt = true;
        // Pressing again within the second replaces the pending reset, so KillIt lasts a full second.
        CancelInvoke("DisableKillIt");
        Invoke("DisableKillIt", 1f);
    }
    public void NormalAttack()
    {
        anim.SetBool("NormalAttack", true);
        NPCDetectByCougar.KillIt = true;
        CancelInvoke("DisableKillIt");
        Invoke("DisableKillIt", 1f);
    }
    void DisableKillIt()
    {
        NPCDetectByCougar.KillIt = false;
    }
}
