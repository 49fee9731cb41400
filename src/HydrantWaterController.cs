/*
 * On the first Player collision, plays the splash sound and shows the water effect for three
 * seconds.
 */
using UnityEngine;

public class HydrantWaterController : MonoBehaviour {

    public GameObject waterEffect;
    private bool alreadyRun;

    void Start () {
        alreadyRun = false;
    }

    void OnCollisionEnter(Collision collision) {

        if (collision.gameObject.CompareTag("Player") && !alreadyRun) {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
            // alreadyRun is never cleared, so later hits do nothing.
            alreadyRun = true;
            waterEffect.SetActive(true);
            Invoke("StopWater", 3.0f);
        }
    }

    void StopWater() {
        waterEffect.SetActive(false);
    }
}
