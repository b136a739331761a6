/*
 * Keeps one sound player, reached through the static instance set in Awake, that plays a given
 * clip on its AudioSource with PlayOneShot. GameManager plays winGame or loseGame through it when
 * a match ends.
 */
using UnityEngine;


namespace Games.Cysariopali
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioManager : MonoBehaviour
    {

        public static AudioManager instance;

        AudioSource audioSource;
        public AudioClip diceRoll;
        public AudioClip snakeBite;
        public AudioClip ladderRide;
        public AudioClip starCell, starCellOk, starCellBad;
        public AudioClip winGame, loseGame, swipeSfx;

        void Awake()
        {
            instance = this;
            audioSource = GetComponent<AudioSource>();
        }

        public void PlaySFX(AudioClip _sfx)
        {
            audioSource.PlayOneShot(_sfx);
        }
    }
}
