using Games;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace FruitMandi
{
    public class GameStartCtrl : BaseGameStartCtrl
    {
        private void Start()
        {
        }

        protected override void StartGame()
        {
        }

        /// <summary>
        /// Tutorial logging hooks called through the BaseGameStartCtrl overrides.
        /// </summary>
        public override void TutorialStartWriteLog(int totalSteps)
        {
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
        }

        public override void TutorialEndWriteLog()
        {
        }

        /// <summary>
        /// The status argument says whether background sound should be on or off.
        /// </summary>
        public override void PlayBGSound(bool status)
        {
        }
    }
}
