/*
 * Eases the shared Variables.cameraDistance toward upperVal while the player's MovementFactor
 * exceeds 0.01, and toward lowerVal otherwise, at one unit per second.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour
{
    private Animator playerAnim;
    public float upperVal;
    public float lowerVal;

    // Use this for initialization
    void Start()
    {
        playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerAnim.GetFloat("MovementFactor") > 0.01f)
        {
            if (Variables.cameraDistance < upperVal)
                Variables.cameraDistance += Time.deltaTime;
        }
        else
        {
            if (Variables.cameraDistance > lowerVal)
                Variables.cameraDistance -= Time.deltaTime;
        }
    }
}
