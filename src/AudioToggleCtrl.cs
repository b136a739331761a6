/*
 * Drives a sound toggle: each change pauses or resumes the global audio listener, stores the
 * choice in PersistentData.isSoundOn and swaps the icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioToggleCtrl : MonoBehaviour
{
    public static AudioToggleCtrl instance;

    public Toggle SoundBtn;
    public Image soundIcon;
    public Sprite volumeOn;
    public Sprite volumeOff;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            instance = null;
            instance = this;
        }

        if (SoundBtn != null)
        {
            SoundBtn.onValueChanged.AddListener(OnToggleSound);
        }
    }

    private void OnEnable()
    {
        // Shows the saved choice: the launch's sound setting, kept up to date by SetSoundState.
        if (SoundBtn != null)
        {
            // Setting isOn fires OnToggleSound when the value actually changes, so SetSoundState
            // may run twice here with the same value.
            SoundBtn.isOn = PersistentData.isSoundOn;
        }
        SetSoundState(PersistentData.isSoundOn);
    }

    private void OnDisable()
    {
    }

    public void OnToggleSound(bool isOn)
    {
        SetSoundState(isOn);
    }

    private void SetSoundState(bool isOn)
    {
        // Pausing the AudioListener silences all game audio, not only this object's sources.
        AudioListener.pause = !isOn;
        PersistentData.isSoundOn = isOn;
        soundIcon.sprite = isOn ? volumeOn : volumeOff;
    }
}
