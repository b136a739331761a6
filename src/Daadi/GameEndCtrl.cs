using System.Collections.Generic;
using Games;

namespace Daadi
{
    /// <summary>
    /// What a game records for its end: the mode, the moves and the time left each turn.
    /// </summary>
    public class GameData
    {
        public GameMode gameMode;
        public DifficultyLevel difficultyLevel;
        public List<string> piecesMoved = new List<string>();
        public IDictionary<string, (float, float)> piecePosition = new Dictionary<string, (float, float)>();
        public string lastMovedPiece;
        public List<float> timeRemaining = new List<float>();
    }

    /// <summary>
    /// The end panel of a game: the result is shown, logged and sent to the platform.
    /// </summary>
    public class GameEndCtrl : BaseGameEndCtrl
    {
        public GameData gameData = new GameData();

        void Awake()
        {
            gameKey = GameKeys.Daadi;
        }

        public void HandleWin()
        {
            EndGame(true);
        }

        public void HandleLose()
        {
            EndGame(false);
        }

        private void EndGame(bool won)
        {
            int score = MorrisGameManager.Instance.playerScore;
            GameOver(score);
            GameService gameService = new GameService();
            gameService.LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.GameOver, currScore: score.ToString(),
                gameEnd: won ? GameEnd.Win : GameEnd.Loss, APICall: API.GameEnd, Winner: won ? "Player" : "AI");
            gameService.SendMsgCtrl.SendGameEnd(won, score);
        }
    }
}
