/*
 * Keeps this trigger object four units behind the object tagged Player, at its own height, and
 * uses it to notice land. When the trigger meets a Land collider it sets TriggeredLand, which lets
 * Update slowly lower the player's CharacterController center while the joystick is pushed forward
 * or back. While it stays on land with joystick input, it counts down and then re-enables the
 * Water1 collider that PlayerIsOnLandOrWater disables on contact.
 */
using UnityEngine;

public class CrocodileJumpOnBeach : MonoBehaviour
{
    Transform Crocodile;
    public bool TriggeredLand;
    [HideInInspector]
    public float timer;
    bool JustOnce;
    CharacterController PlayerController;
    Player PlayerObj;
    MeshCollider Water1Collider;
    void Start()
    {

        Time.timeScale = 1;
        // Starts at one second; PlayerIsOnLandOrWater sets it to 3 on water contact, so that first
        // land countdown is longer.
        timer = 1;
        Water1Collider = GameObject.FindGameObjectWithTag("Water1").GetComponent<MeshCollider>();
        PlayerObj = GameObject.FindObjectOfType<Player>();
        Crocodile = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        PlayerController = Crocodile.GetComponent<CharacterController>();
        TriggeredLand = false;
    }

    void Update()
    {
        // Offset along the player's forward vector, so the trigger sits behind the player whatever
        // its heading.
        transform.position = new Vector3(Crocodile.position.x, transform.position.y, Crocodile.position.z) - Crocodile.transform.forward * 4;

        if (TriggeredLand)
        {
            // The 0.51 floor stops the descent; each frame the Lerp moves toward a point 0.01
            // below the current y, e.g. about 0.0037 per frame at 60 fps (factor 22/60 ≈ 0.37).
            if (PlayerController.center.y > 0.51f)
            {
                if (PlayerObj.joystick.position.y > 0.2f || PlayerObj.joystick.position.y < -0.2f)
                {
                    PlayerController.center = Vector3.Lerp(PlayerController.center, new Vector3(0, PlayerController.center.y - 0.01f, 0.2f), Time.deltaTime * 22);
                }
            }
        }
    }
    void OnTriggerEnter(Collider collide)
    {

        if (collide.gameObject.CompareTag("Land"))
        {


            TriggeredLand = true;
        }

    }
    void OnTriggerStay(Collider collide)
    {
        if (collide.gameObject.CompareTag("Land"))
        {

            if (PlayerObj.joystick.position.y > 0.2f || PlayerObj.joystick.position.x > 0.2f || PlayerObj.joystick.position.y < -0.2f || PlayerObj.joystick.position.x < -0.2f)
            {

                if (!Water1Collider.enabled)
                {

                    // Counts only while Water1 is disabled and the stick is held past 0.2 on
                    // either axis, so idle time on land does not re-enable it.
                    timer -= Time.deltaTime;
                    if (timer < 0)
                    {
                        // Reset to one second for the next time Water1 gets disabled.
                        timer = 1;
                        Water1Collider.enabled = true;
                    }
                }
            }
        }

    }
    void OnTriggerExit(Collider collide)
    {

    }
}
