/*
 * Drives the level settings popup. Each button carrying this component looks up the tagged sound
 * and music buttons and a ReferenceScript sprite source in Start. BtnOnClick then routes a click,
 * by the GameObject's name, to a toggle or to Close. The sound and music toggles flip a UserPrefs
 * flag, swap the button sprite, mute or unmute through SoundManager and save, while the recording
 * toggle only flips and saves. Close removes the popup and hands GameManager its previous state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSettingsListener : MonoBehaviour {
    GameObject btnMusic, btnSound;
    ReferenceScript references;

    void Start() {
        btnMusic = GameObject.FindWithTag("btnMusic");
        btnSound = GameObject.FindWithTag("btnSound");


        // If no Referrer object is in the scene, one is instantiated from the Resources prefab so
        // the GetSprite calls below and in the toggles have a source to read from.
        if (GameObject.FindWithTag("Referrer") == null) {
            GameObject referenceGameObject = (GameObject)Instantiate(Resources.Load("Referrer"));
            references = referenceGameObject.GetComponent<ReferenceScript>();
        } else {
            references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        }

        // Only the instance on btn_Cancel syncs the icons with the saved flags, so this runs once
        // per popup rather than once per button.
        if (this.gameObject.name.Equals("btn_Cancel")) {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
            if (!UserPrefs.isSound) {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
            } else {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
            }
            if (!UserPrefs.isMusic) {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
            } else {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
            }
        }
    }

    public void BtnOnClick() {
        // The name must match the scene object exactly; a GameObject whose name matches none of
        // the four branches does nothing on click.
        if (this.name.Equals("SoundToggle")) {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetSound();
        } else if (this.name.Equals("MusicToggle")) {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetMusic();
        } else if (this.name.Equals("RecordingToggle")) {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetRecording();
        } else if (this.name.Equals("btn_Cancel")) {
            Close();
        }
    }

    public void SetSound() {
        if (UserPrefs.isSound) {
            UserPrefs.isSound = false;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
            SingeltonBase<SoundManager>.Instance.MuteSound();
        } else {
            UserPrefs.isSound = true;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        UserPrefs.Save();
    }

    public void SetMusic() {
        if (UserPrefs.isMusic) {
            UserPrefs.isMusic = false;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        } else {
            UserPrefs.isMusic = true;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        UserPrefs.Save();
    }

    public void SetRecording() {
        if (UserPrefs.recordEnabled) {
            UserPrefs.recordEnabled = false;
        } else {
            UserPrefs.recordEnabled = true;
        }
        UserPrefs.Save();
    }

    public void Close() {
        Destroy(GameObject.FindWithTag("LevelSettings"));
        // Plays the click sound state and passes GetPreviousGameState as the state to move to,
        // after the popup object has been destroyed.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
    }


}
