/*
 * Launches the game under the tutorial key, then on StartGame opens the level, logs Playing and
 * starts spawning. The tutorial and sound overrides each write a log row; PlayBGSound also starts
 * or stops the attached AudioSource.
 */
using Games;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace FruitMandi
{
    public class GameStartCtrl : BaseGameStartCtrl
    {
        private void Start()
        {
            OnGameLaunched(GameKeys.FruitMandi + "_tutorial");
        }

        protected override void StartGame()
        {
            base.StartGame();
            // Blade and spawner updates do nothing until this flag is set, so it comes before
            // spawning starts.
            GameManager.instance.hasLevelStarted = true;
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.Playing);
            FindObjectOfType<FruitSpawner>().StartSpawning();
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.TutorialStart, tutorialScreenLength: totalSteps.ToString());
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, tutorialCurrentScreen: currentStepNum.ToString(), tutorialScreenLength: totalSteps.ToString());
        }

        public override void TutorialEndWriteLog()
        {
            new GameService().LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.TutorialEnd);
        }

        public override void PlayBGSound(bool status)
        {
            AudioSource bgSound = GetComponent<AudioSource>();
            if (status)
                bgSound.Play();
            else
                bgSound.Stop();
            // The sound state is logged whether it was switched on or off.
            new GameService().LogsCtrl.WriteLog(GameLogType.SoundStatus, soundStatus: status ? SoundStatus.On : SoundStatus.Off);
        }
    }
}
