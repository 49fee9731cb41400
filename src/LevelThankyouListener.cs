/*
 * Thank-you popup that hides the purchase text when Variables.isBtnRestoreSource is set, otherwise
 * the unlocked text, and destroys the LevelThankyou-tagged object on OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour {
    public Image successful_purchase_text;
    public Image successul_unlocked_text;
    // Use this for initialization
    void Start() {
        if (Variables.isBtnRestoreSource) {
            successful_purchase_text.enabled = false;
        } else {
            successul_unlocked_text.enabled = false;
        }
    }

    public void OnOkBtnClick() {
        Destroy(GameObject.FindWithTag("LevelThankyou"));
    }
}
