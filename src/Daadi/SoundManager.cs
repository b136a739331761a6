/*
 * Plays the board's sound effects on one AudioSource. The most recently awakened instance becomes
 * the static Instance.
 */
using UnityEngine;

namespace Daadi
{
    public enum AudioType
    {
        FinishTurn
    }

    /// <summary>
    /// Plays the board's sound effects.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;
        public AudioSource audioSource;
        public AudioClip finishTurnClip;

        void Awake()
        {
            Instance = this;
        }

        public void Play(AudioType audioType)
        {
            // PlayOneShot lets turn-end sounds in quick succession overlap instead of cutting each
            // other off.
            if (audioType == AudioType.FinishTurn)
                audioSource.PlayOneShot(finishTurnClip);
        }
    }
}
