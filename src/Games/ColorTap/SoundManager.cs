/*
 * Holds four audio sources, for background music, a countdown timer, and right and wrong answer
 * cues, and exposes them through a static Instance so other code can trigger them.
 */
using UnityEngine;

namespace Games.ColorTap
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;

        [Header("AUDIO SOURCES")]
        [SerializeField] AudioSource BgSource;
        [SerializeField] AudioSource timerSource;
        [SerializeField] AudioSource rightSource;
        [SerializeField] AudioSource worngSource;

        private void Awake()
        {
            // The first instance claims Instance, and any later one removes only this component,
            // leaving its GameObject in place.
            if (Instance == null)
                Instance = this;
            else
                Destroy(this);
        }

        public void PlayRightSound()
        {
            rightSource.Play();
        }

        public void PlayWrongSound()
        {
            worngSource.Play();
        }

        public void PlayBgSound(bool status)
        {
            if (status == true)
                BgSource.Play();
            else
                BgSource.Stop();
        }

        /// <summary>
        /// Plays when status is true and stops when false, as PlayBgSound does.
        /// </summary>
        public void PlayTimerSound(bool status)
        {
            if (status)
                timerSource.Play();
            else
                timerSource.Stop();
        }

        private void TimerSoundStatusOnExitPage(bool status)
        {
            if (status == true)
                timerSource.Stop();
        }

        /// <summary>
        /// Background music stops whenever this component is disabled, so it does not keep playing
        /// once the object is switched off.
        /// </summary>
        private void OnDisable()
        {

            BgSource.Stop();
        }
    }
}
