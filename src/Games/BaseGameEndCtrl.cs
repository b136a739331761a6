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
        /// Stores the score and best first, then shows the end panel with both in their formats.
        /// </summary>
        public virtual void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
            UpdateScore(currentScore);
            DisplayGameEndUI(scoreFormat, bestScoreFormat);
        }

        public virtual void GameOverWithOutUI(int currentScore)
        {
            UpdateScore(currentScore);
        }

        public void UpdateScore(int score)
        {
            PlayerPrefs.SetInt(Globals.currentScorePlayerPrefKey, score);
            SetScore("{0}");
            // The best score is raised only when strictly beaten, so a tie leaves the stored value
            // as it is.
            int bestScore = PlayerPrefs.GetInt(Globals.highScorePlayerPrefKey, 0);
            if (score > bestScore)
                PlayerPrefs.SetInt(Globals.highScorePlayerPrefKey, score);

            // Stored best is read after the write above, so a score of 12 with best 8 shows 12.
            SetBestScore("{0}");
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
            // Reads the current score that UpdateScore stored.
            scoreTxt.text = string.Format(scoreFormat, PlayerPrefs.GetInt(Globals.currentScorePlayerPrefKey, 0));
        }
    }
}
