/*
 * Plays the click clip as a one-shot on this object's AudioSource, which other code reaches
 * through the static instance set in Awake.
 */
using UnityEngine;

namespace Games
{
    [RequireComponent(typeof(AudioSource))]
    public class CommonAudioCtrl : MonoBehaviour
    {
        public static CommonAudioCtrl instance;

        private AudioSource audioSource;
        public AudioClip clickAction;

        void Awake()
        {
            // A later Awake replaces the earlier instance.
            instance = this;
            audioSource = GetComponent<AudioSource>();
        }

        public void PlayClickAction()
        {
            audioSource.PlayOneShot(clickAction);
        }
    }
}
