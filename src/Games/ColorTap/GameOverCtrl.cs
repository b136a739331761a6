/*
 * Ends a round: logs the game-over state with the score, stores the score in PlayerPrefs, then
 * lets the base end screen show it in the CT points format.
 */
using UnityEngine;

namespace Games.ColorTap
{
    public class GameOverCtrl : BaseGameEndCtrl
    {
        private void Awake()
        {
            gameKey = GameKeys.ColorTap;
        }
        public override void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
            GameService.Instance.LogsCtrl.WriteLog(GameLogType.GameState, gameState: Strings.GameOver, currScore: currentScore.ToString());
            PlayerPrefs.SetInt(Strings.CurrentScore, currentScore);
            base.GameOver(currentScore, "CT Points :: {0}");
        }
    }
}
