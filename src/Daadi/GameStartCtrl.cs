using Games;
using UnityEngine;

namespace Daadi
{
    public class GameStartCtrl : BaseGameStartCtrl
    {
        public AudioSource bgSource;
        
        /// <summary>
        /// Empty, so nothing extra is set up at scene start.
        /// </summary>
        void Start()
        {
            
        }

        /// <summary>
        /// The override is empty, so starting the game triggers nothing from this class.
        /// </summary>
        protected override void StartGame()
        {
            
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {

        }

        public override void TutorialEndWriteLog()
        {

        }

        /// <summary>
        /// Ignores the status, so bgSource is never played or stopped here.
        /// </summary>
        public override void PlayBGSound(bool status)
        {

        }

        public override void TutorialStartWriteLog(int totalSteps)
        {

        }
    }
}
