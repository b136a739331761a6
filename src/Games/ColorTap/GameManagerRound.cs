namespace Games.ColorTap
{
    /// <summary>
    /// The shared instance, the running total and the time-out of a question.
    /// </summary>
    public partial class GameManager
    {
        public static GameManager Instance { get; private set; }
        public int TotalScore { get; set; }

        private void Awake()
        {
            Instance = this;
        }
        /// <summary>
        /// Time ran out: a life is lost, and the next question follows while lives remain.
        /// </summary>
        private void OnTimerCompletion()
        {
            playerLivesCtrl.DeductLife();
            if (playerLivesCtrl.Lives > 0)
                questionCtrl.DisplayQuestion(OnSelectionOfOption, OnTimerCompletion);
        }
    }
}
