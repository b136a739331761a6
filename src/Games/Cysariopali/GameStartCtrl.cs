using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    /// <summary>
    /// Starts the game as soon as the scene object starts and plays its audio source.
    /// </summary>
    public class GameStartCtrl : BaseGameStartCtrl
    {
        public AudioSource audioSource;

        void Start()
        {
            StartGame();
        }

        protected override void StartGame()
        {
            // The base start runs before the audio begins.
            base.StartGame();
            audioSource.Play();
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {

        }

        public override void TutorialEndWriteLog()
        {
        }

        public override void PlayBGSound(bool status)
        {

        }
    }
}
