/*
 * Handles bites through a trigger whose parent has a Bite animation. When an Enemy- or
 * Animal-tagged collider stays inside and no bite is in progress, it stops the run sound, switches
 * the game sound state and starts Bite. It then disables all of the victim's colliders and its AI
 * rig, sets Death, attaches a BloodSplat effect and makes the victim's Rigidbody kinematic.
 * isCollided blocks further bites until it is cleared 3.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RAIN.Core;

public class NPCDetector : MonoBehaviour
{

    public bool KillIt;

    [HideInInspector]
    public bool isCollided;

    void Start()
    {
        KillIt = false;
    }

    void OnTriggerEnter(Collider collide)
    {
    }
    void OnTriggerStay(Collider collide)
    {
        // The Enemy block sets isCollided, so the Animal block in the same call is skipped. Only
        // one victim is taken per 3.2-second window.
        if (collide.tag == "Enemy" && !isCollided)
        {
            SingeltonBase<SoundManager>.Instance.stopRunSound();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
            isCollided = true;
            Invoke("clearIsCollided", 3.2f);
            this.transform.parent.GetComponent<Animator>().SetBool("Bite", true);

            // Disabling every collider on the victim stops it from producing more trigger
            // callbacks here.
            Collider[] cols = collide.GetComponents<Collider>();
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }
            // GetComponentInChildren also searches the victim itself, and deactivating the rig's
            // GameObject stops its AI.
            if (collide.GetComponentInChildren<AIRig>())
                collide.GetComponentInChildren<AIRig>().transform.gameObject.SetActive(false);

            if (collide.GetComponent<Animator>())
                collide.GetComponent<Animator>().SetBool("Death", true);
            // Victims whose names contain "Jet" or "Boat" get no blood effect.
            if (!collide.gameObject.name.Contains("Jet") &&
                !collide.gameObject.name.Contains("Boat"))
            {
                // The effect is loaded from a Resources folder, then parented to the victim with a
                // zero local position, so it stays on the body.
                GameObject obj = (GameObject)Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
                obj.transform.parent = collide.gameObject.transform;
                obj.transform.localPosition = Vector3.zero;
            }
            // A kinematic body is no longer moved by physics, so the victim stays where it was
            // caught.
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(wait(collide));

        }

        if (collide.tag == "Animal" && !isCollided)
        {
            SingeltonBase<SoundManager>.Instance.stopRunSound();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
            isCollided = true;
            Invoke("clearIsCollided", 3.2f);
          
            Collider[] cols = collide.GetComponents<Collider>();
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }
            if (collide.GetComponentInChildren<AIRig>())
                collide.GetComponentInChildren<AIRig>().transform.gameObject.SetActive(false);

            // The braces after this if form a plain block, not its body, so every Animal victim
            // gets the blood effect regardless of its name.
            if (collide.GetComponent<Animator>())
                collide.GetComponent<Animator>().SetBool("Death", true);
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
                obj.transform.parent = collide.gameObject.transform;
                obj.transform.localPosition = Vector3.zero;
            }
            this.transform.parent.GetComponent<Animator>().SetBool("Bite", true);
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine(wait(collide));

        }
    }
    IEnumerator wait(Collider collide)
    {
        yield return new WaitForSeconds(0.32f);
    }
    void clearIsCollided()
    {
        isCollided = false;
    }
}
