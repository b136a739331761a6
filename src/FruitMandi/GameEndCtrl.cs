/*
 * Sets the FruitMandi game key before the base start and, after the base game-over handling, logs
 * the end and sends the score and end reason to the platform.
 */
using Games;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FruitMandi
{
    public class GameEndCtrl : BaseGameEndCtrl
    {
        protected override void Start()
        {
            // Set before base.Start so the key is already in place when the base code runs.
            gameKey = GameKeys.FruitMandi;
            base.Start();
        }

        public override void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
            base.GameOver(currentScore, scoreFormat, bestScoreFormat);
            // The round ends on the timer while lives are left, else on the last life.
            string gameEnd = GameManager.life > 0 ? GameEnd.Timer : GameEnd.Loss;
            GameService gameService = new GameService();
            gameService.LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.GameOver, currScore: currentScore.ToString(), gameEnd: gameEnd, APICall: API.GameEnd);
            gameService.SendMsgCtrl.SendGameEnd(currentScore, gameEnd);
        }
    }
}
