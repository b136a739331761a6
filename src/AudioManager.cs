using System;
using UnityEngine;

/// <summary>
/// Plays named sound effects (e.g. "button") once on this object's AudioSource, so muting that
/// source (NewAudioManager on the same object) silences them.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public Sounds[] sfxSounds;

    private AudioSource sfxSource;

    void Awake()
    {
        Instance = this;
        sfxSource = GetComponent<AudioSource>();
    }

    public void PlaySFX(string name)
    {
        Sounds s = Array.Find(sfxSounds, x => x.name == name);

        if (s == null)
        {
            Debug.Log("Sound not found!");
        }
        else
        {
            sfxSource.PlayOneShot(s.Clip);
        }
    }
}
