using UnityEngine;

namespace Games.ColorTap
{
    public partial class GameManager : MonoBehaviour
    {
        [SerializeField] private ScoreCtrl scoreCtrl = null;
        [SerializeField] private GameOverCtrl gameOverCtrl = null;
        [SerializeField] private PlayerLivesCtrl playerLivesCtrl = null;
        [SerializeField] private QuestionCtrl questionCtrl = null;
        [SerializeField] public GameObject lifeGoneEffect;
        /// <summary>
        /// Init must run before the first question so the score, question count and lives start
        /// fresh.
        /// </summary>
        public void StartGame()
        {
            Init();
            questionCtrl.DisplayQuestion(OnSelectionOfOption, OnTimerCompletion);
        }
        private void Init()
        {
            scoreCtrl.Init();
            questionCtrl.Init();
            playerLivesCtrl.Init(Constants.MAX_LIVES, OnLifeDeducted);
        }
        /// <summary>
        /// A wrong answer keeps the same question on screen and only costs a life; a right one
        /// scores and moves on.
        /// </summary>
        private void OnSelectionOfOption(bool isCorrectAnswer, float remainingTimeInSec)
        {
            if (!isCorrectAnswer)
            {
                playerLivesCtrl.DeductLife();
                return;
            }

            // The cast truncates toward zero, so 3.9 seconds left adds 3 points and under one
            // second adds none.
            scoreCtrl.AddScore((long)remainingTimeInSec);
            questionCtrl.DisplayQuestion(OnSelectionOfOption, OnTimerCompletion);
        }
        private void OnLifeDeducted(int livesLeft)
        {
            // Only the exact value zero ends the game, so the end message and game-over screen
            // fire once as lives step down; the question stops there, so no tap or time-out follows.
            if (livesLeft == 0)
                GameOver();
        }
        /// <summary>
        /// The question stops, the platform gets the score and the end panel shows it.
        /// </summary>
        public void GameOver()
        {
            questionCtrl.GetComponent<QuestionDisplayCtrl>().OnQuestionEnd();
            GameService.Instance.SendMsgCtrl.EndGame(scoreCtrl.CurrentScore);
            gameOverCtrl.GameOver(scoreCtrl.CurrentScore);
        }
    }
}
