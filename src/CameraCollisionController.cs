/*
 * Moves a camera body 7 units forward along local z while this trigger overlaps an object tagged
 * Building, and back when it leaves. Awake records the starting local position and the close-up
 * target; the two coroutines lerp between them in opposite directions, one step per physics
 * update.
 */
using UnityEngine;
using System.Collections;

public class CameraCollisionController : MonoBehaviour
{
    [SerializeField]
    private Transform cameraBodyTransform;

    private Vector3 cameraOriginalPosition;
    private Vector3 closeUpPos;

    // Use this for initialization
    void Awake()
    {
        cameraOriginalPosition = cameraBodyTransform.localPosition;
        closeUpPos = new Vector3(cameraOriginalPosition.x, cameraOriginalPosition.y, cameraOriginalPosition.z + 7f);
    }

    IEnumerator OnCollisionCameraSwitch()
    {
        int cameraSwitchSpeed = 200;
        float lerpPercentage = 0;
        float lerpRatio = 0;

        while (lerpPercentage < 100)
        {
            // At 200 percent per second the move takes about half a second; with 0.02 s steps each
            // adds 4 percent, so 25 steps.
            lerpPercentage += Time.deltaTime * cameraSwitchSpeed;
            // The last step can pass 100; Vector3.Lerp clamps the ratio to 1, so the camera stops
            // exactly at closeUpPos.
            lerpRatio = lerpPercentage / 100;
            cameraBodyTransform.localPosition = Vector3.Lerp(cameraOriginalPosition, closeUpPos, lerpRatio);

            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator OnNoCollisionCameraSwitch()
    {
        int cameraSwitchSpeed = 200;
        float lerpPercentage = 100;
        float lerpRatio = 0;

        while (lerpPercentage > 0)
        {
            lerpPercentage -= Time.deltaTime * cameraSwitchSpeed;
            // Likewise the ratio can drop below 0, and the clamp leaves the camera at its original
            // position.
            lerpRatio = lerpPercentage / 100;
            cameraBodyTransform.localPosition = Vector3.Lerp(cameraOriginalPosition, closeUpPos, lerpRatio);

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// A new move stops the one still running, so an exit soon after an enter never runs both.
    /// </summary>
    private void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Building"))
        {
            StopAllCoroutines();
            StartCoroutine(OnCollisionCameraSwitch());
        }
    }

    private void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Building"))
        {
            StopAllCoroutines();
            StartCoroutine(OnNoCollisionCameraSwitch());
        }
    }
}
