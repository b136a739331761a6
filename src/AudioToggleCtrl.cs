using UnityEngine;
using UnityEngine.UI;

public class AudioToggleCtrl : MonoBehaviour
{
    /// <summary>
    /// The most recent Awake always takes over instance.
    /// </summary>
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

        // The listener is added only if the toggle is assigned in the inspector.
        if (SoundBtn != null)
        {
            SoundBtn.onValueChanged.AddListener(OnToggleSound);
        }
    }

    private void OnEnable()
    {
        if (GameDataManager.Data != null)
        {
            Debug.Log("GameData Not Null =>");
        }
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
        // Pausing AudioListener silences every audio source; toggle on means sound plays.
        AudioListener.pause = !isOn;
    }
}
