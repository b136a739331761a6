using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Games
{
    public class BaseGameEndCtrl : CommonGameEndCtrl
    {
        [SerializeField] private TextMeshProUGUI scoreTxt;
        [SerializeField] private TextMeshProUGUI bestScoreTxt;

        /// <summary>
        /// Shows the end panel first, then overwrites both texts with the plain numbers from
        /// UpdateScore.
        /// </summary>
        public virtual void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
            DisplayGameEndUI(scoreFormat, bestScoreFormat);
            UpdateScore(currentScore);
        }

        public virtual void GameOverWithOutUI(int currentScore)
        {
            UpdateScore(currentScore);
        }

        public void UpdateScore(int score)
        {
            SetScore(score.ToString());
            // The best score is raised only when strictly beaten, so a tie leaves the stored value
            // as it is.
            int bestScore = PlayerPrefs.GetInt(Globals.highScorePlayerPrefKey, 0);
            if (score > bestScore)
                PlayerPrefs.SetInt(Globals.highScorePlayerPrefKey, score);
            else
                score = bestScore;

            // Stored best is read after the write above, so passing a score string of 12 with best
            // 8 shows 12.
            SetBestScore(score.ToString());
        }

        protected void DisplayGameEndUI(string scoreFormat, string bestScoreFormat)
        {
            // An empty format falls back to a default label; the score is inserted at {0}.
            if (scoreFormat.Length == 0)
                scoreFormat = "SCORE: {0}";
            if (bestScoreFormat.Length == 0)
                bestScoreFormat = "BEST: {0}";
            SetScore(scoreFormat);
            SetBestScore(bestScoreFormat);
            gameEndUI.SetActive(true);
        }

        private void SetBestScore(string bestScoreFormat)
        {
            int highScore = PlayerPrefs.GetInt(Globals.highScorePlayerPrefKey, 0);
            bestScoreTxt.text = string.Format(bestScoreFormat, highScore.ToString());
        }

        private void SetScore(string scoreFormat)
        {
            // Reads the stored current score, not the value passed to UpdateScore; the argument
            // only acts as the format string.
            scoreTxt.text = string.Format(scoreFormat, PlayerPrefs.GetInt(Globals.currentScorePlayerPrefKey, 0));
        }
    }
}
