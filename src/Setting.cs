/*
 * A settings panel that mirrors the saved sound and effect flags in three toggles and writes any
 * toggle change back as 1 or 0. Start only switches a toggle off when its flag is 0, so the
 * toggles must start on in the scene to match. Nothing here calls Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour {
    public Toggle bgmToggle;//BGMの有無
    public Toggle seToggle;//SEの有無
    public Toggle effectToggle;

    // Start is called before the first frame update
    void Start() {
        if (SavableSingleton<SaveData>.Instance.bgmBoolInt == 0) {
            bgmToggle.isOn = false;
        }
        if (SavableSingleton<SaveData>.Instance.seBoolInt == 0) {
            seToggle.isOn = false;
        }
        if (SavableSingleton<SaveData>.Instance.effectBool == 0) {
            effectToggle.isOn = false;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    public void ChangeBGM() {
        if (bgmToggle.isOn) {
            SavableSingleton<SaveData>.Instance.bgmBoolInt = 1;
        }
        else {
            SavableSingleton<SaveData>.Instance.bgmBoolInt = 0;
        }
        // Passes the int flag straight to SoundManager, so the audio follows the toggle at once.
        SoundManager.Instance.SetbgmMute(SavableSingleton<SaveData>.Instance.bgmBoolInt);
    }

    public void ChangeSE() {
        if (seToggle.isOn) {
            SavableSingleton<SaveData>.Instance.seBoolInt = 1;
        }
        else {
            SavableSingleton<SaveData>.Instance.seBoolInt = 0;
        }
        SoundManager.Instance.SetseMute(SavableSingleton<SaveData>.Instance.seBoolInt);
    }
    /// <summary>
    /// Unlike BGM and SE, the effect flag is only stored, with no immediate call to act on it.
    /// </summary>
    public void ChangeEffect() {
        if (effectToggle.isOn) {
            SavableSingleton<SaveData>.Instance.effectBool = 1;
        }
        else {
            SavableSingleton<SaveData>.Instance.effectBool = 0;
        }
    }

    public void SelfClose() {
        gameObject.SetActive(false);
    }
}
