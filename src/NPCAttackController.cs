/*
 * Controls a melee NPC. While a Player-tagged collider stays in the trigger, the NPC faces it and
 * runs toward it, switching to attack within 2 units. Any exit sets it idle and switches the
 * Animator off 2 seconds later. Any trigger entry or player stay turns the Animator back on. The
 * three Set methods each leave exactly one of IsRun, IsIdle and IsAttack true.
 */
using UnityEngine;

public class NPCAttackController : MonoBehaviour
{
    Animator anim;
    float runSpeed = 0.0075f;


    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
    }
    void SetRunAnim()
    {
        // The guard skips rewriting parameters that are already in place, because these methods
        // run on every physics step.
        if (!anim.GetBool("IsRun"))
        {
            anim.SetBool("IsRun", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsAttack", false);
        }
    }
    void SetIdleAnim()
    {
        if (!anim.GetBool("IsIdle"))
        {
            anim.SetBool("IsIdle", true);
            anim.SetBool("IsRun", false);
            anim.SetBool("IsAttack", false);
        }
    }
    void SetAttackAnim()
    {
        if (!anim.GetBool("IsAttack"))
        {
            anim.SetBool("IsAttack", true);
            anim.SetBool("IsRun", false);
            anim.SetBool("IsIdle", false);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnTriggerEnter(Collider collide)
    {
        // The Animator is enabled for any collider, not only the player.
        anim.enabled = true;
    }
    void OnTriggerStay(Collider collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {
            anim.enabled = true;
            this.gameObject.transform.LookAt(collide.gameObject.transform);
            if (Vector3.Distance(this.gameObject.transform.position, collide.gameObject.transform.position) > 2.0f)
            {
                SetRunAnim();
                // Translate runs in local space after LookAt, so forward means toward the player.
                // The step is 0.0075 × 2 = 0.015 units per call.
                this.gameObject.transform.Translate(Vector3.forward * runSpeed * 2);
            }
            else
            {
                SetAttackAnim();
            }
        }
    }

    void OnTriggerExit(Collider collide)
    {
        SetIdleAnim();
        // Any exit, player or not, sets idle and schedules the Animator shutdown.
        Invoke("SetAnimOff", 2.0f);
    }

    void SetAnimOff()
    {
        anim.enabled = false;
    }
}
