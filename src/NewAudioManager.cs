using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Mutes and unmutes effects on this object's AudioSource, remembers the choice under the "SoundOn"
/// key, and plays named music on musicSource.
/// </summary>
public class NewAudioManager : MonoBehaviour
{
    public static NewAudioManager Instance;

    public Button soundButton; // Assign in Inspector
    
    public Sprite soundOnSprite;  // Assign in Inspector
    public Sprite soundOffSprite; // Assigned in Inspector
    
    private bool soundOn = true;
    
    //To handle the sound on/off (Audio gone when the music plays)
    private bool isMuted = false;
    
    private AudioSource audioSource;

    public Sounds[] musicSounds;
    
    public AudioSource musicSource;
    
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// A missing "SoundOn" key reads as 1, so sound starts on. The stored choice sets the flag,
    /// icon and volume here.
    /// </summary>
    void Start()
    {
        // Load saved sound preference
        soundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
        
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>(); // Fetch once
        }
        audioSource.volume = soundOn ? 1 : 0;

        if (soundButton != null)
        {
            soundButton.onClick.AddListener(ToggleSound);
            UpdateButtonSprite();
        }
    }

    void ToggleSound()
    {
        // Played before the flip, so the click still sounds when turning effects off.
        AudioManager.Instance.PlaySFX("button");
        soundOn = !soundOn; // Toggle state

        if (soundOn)
        {
            audioSource.volume = 1; // Restore volume
        }
        else
        {
            audioSource.volume = 0; // Mute all sound effects
        }

        // Save the state
        PlayerPrefs.SetInt("SoundOn", soundOn ? 1 : 0);
        // Writes preferences out now rather than waiting for a normal quit.
        PlayerPrefs.Save();

        // Update button sprite
        UpdateButtonSprite();
        
        Debug.Log("Sound state: " + (soundOn ? "ON" : "OFF")); // For debugging
        
        // Pause all sounds if sound is off
        if (soundOn)
        {
            audioSource.UnPause();
        }
        else
        {
            // Only this AudioSource is paused; musicSource keeps playing.
            audioSource.Pause();
        }
    }
    
    //Play music in separate from sfx...
    public void PlayMusic(string name)
    {
        // Exact, case-sensitive name match; the first match wins, and no match leaves the current
        // track playing.
        Sounds s = Array.Find(musicSounds, x => x.name == name);

        if (s == null)
        {
            Debug.Log("Sound not found!");
        }
        else
        {
            musicSource.clip = s.Clip;
            // Play restarts from the beginning even when the clip is unchanged.
            musicSource.Play();
        }
    }

    void UpdateButtonSprite()
    {
        if (soundButton != null)
        {
            soundButton.image.sprite = soundOn ? soundOnSprite : soundOffSprite;
        }
    }
}
