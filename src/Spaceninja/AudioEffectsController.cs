/*
 * Reached through Instance, which Awake sets along with the cached AudioSource that
 * RequireComponent guarantees, so PlayBGM must come after Awake.
 */
using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Plays the game's background music tracks.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioEffectsController : MonoBehaviour
    {
        public static AudioEffectsController Instance;

        public AudioClip[] bgmClips;
        private AudioSource audioSource;

        private void Awake()
        {
            Instance = this;
            audioSource = GetComponent<AudioSource>();
        }

        public void PlayBGM(int trackIndex, bool loop)
        {
            // A trackIndex outside bgmClips throws here, before anything changes.
            audioSource.clip = bgmClips[trackIndex];
            audioSource.loop = loop;
            // Play restarts the source from the start, cutting off the current track.
            audioSource.Play();
        }
    }
}
