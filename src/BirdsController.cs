/*
 * Drives a bird that reacts once the player enters its trigger: it looks at the player, turns to
 * face away, and walks off while the player is between 5 and 10 units away, or takes flight once
 * the player comes within 5. Flight is one-way; the bird climbs until its local height passes
 * flyRange and is then destroyed two seconds later. The public SetDeath stops all of this and
 * hands the body back to physics. Each Set* method turns on one Animator bool and clears the other
 * three, and only when its own bool is not already set.
 */
using UnityEngine;

public class BirdsController : MonoBehaviour
{
    private Animator anim;

    private bool startCal = false;
    private bool isFly = false;
    private bool changeRot = false;
    private bool isDead = false;

     /// <summary>
     /// Local y above which a flying bird is scheduled for destruction.
     /// </summary>
     float flyRange = 3.5f;

    // Use this for initialization
    private void Start()
    {
        anim = GetComponent<Animator>();
        startCal = false;
        isFly = false;
        changeRot = false;
        isDead = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (startCal && !isDead) {
            // Turns once away from the player it looked at.
            if (!changeRot) {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
                changeRot = true;
            }

            // Distances are to the player: exactly 5, or 10 and beyond, match neither range, so a
            // bird that is not flying idles there.
            if (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) > 5 && Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) < 10 && !isFly) {
                SetWalk();
                gameObject.transform.Translate(Vector3.forward * 0.05f);
            }
            else if (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) < 5 || isFly) {

                if (!isFly) {
                    isFly = true;
                }
                // Kinematic, so gravity does not fight the 0.005 units per frame of climb applied
                // below.
                gameObject.GetComponent<Rigidbody>().isKinematic = true;

                SetFly();
                gameObject.transform.Translate(Vector3.forward * 0.05f);
                gameObject.transform.Translate(Vector3.up * 0.005f);

                // Checked every frame while the bird flies, so it keeps climbing and moving
                // forward through the two-second delay.
                if (gameObject.transform.localPosition.y > flyRange) {

                    Destroy(gameObject,2.0f);
                }

            }
            else {
                SetIdle();
            }
        }
        
    }

    private void SetWalk()
    {
        if (!anim.GetBool("IsWalk"))
        {
            anim.SetBool("IsWalk", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsFly", false);
            anim.SetBool("IsDeath", false);
        }
    }
    private void SetFly()
    {
        if (!anim.GetBool("IsFly"))
        {
            anim.SetBool("IsFly", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsDeath", false);
        }
    }
    public void SetDeath()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        isDead = true;
        startCal = false;
        if (!anim.GetBool("IsDeath"))
        {
            anim.SetBool("IsDeath", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsFly", false);
        }
    }

    private void OnTriggerEnter(Collider obj)
    {
        // Any trigger contact re-enables the Animator; only the player starts the behaviour.
        anim.enabled = true;
        if (obj.gameObject.CompareTag("Player"))
        {
            startCal = true;
            anim.enabled = true;
            gameObject.transform.LookAt(obj.transform);
            // Clearing changeRot makes the next Update turn the bird 180 degrees from the player
            // it now faces.
            changeRot = false;
        }
    }

    private void SetIdle()
    {
        if (!anim.GetBool("IsIdle"))
        {
            anim.SetBool("IsIdle", true);
            anim.SetBool("IsFly", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsDeath", false);
        }
    }

    private void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            // Leaving the trigger stops the bird only while it walks; a flying bird keeps going.
            if (anim.GetBool("IsWalk"))
            {
                startCal = false;
                SetIdle();
            }
        }
    }

    private void OnCollisionEnter(Collision obj)
    {
    }
}
