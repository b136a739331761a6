using UnityEngine;

namespace Games
{
    public abstract class BaseGameStartCtrl : MonoBehaviour
    {
        [SerializeField] private TutorialCtrl tutorialCtrl;
        [SerializeField] private CountDownCtrl countDownCtrl;
        [SerializeField]  private GameObject gamePlayUIParentGO;
        private string tutorialPlayerPrefKey;
        protected bool isCountDownAvailable = false;
        /// <summary>True when OnGameLaunched found the tutorial of this level not yet seen.</summary>
        protected bool IsNewUser { get; private set; }

        protected void OnGameLaunched(string tutorialPlayerPrefBaseKey)
        {
            // The key is the base key followed by the current level number, so each level has its
            // own tutorial flag.
            tutorialPlayerPrefKey = tutorialPlayerPrefBaseKey + PlayerPrefs.GetInt(Globals.currentLevelPlayerPrefKey);
            IsNewUser = PlayerPrefs.GetInt(tutorialPlayerPrefKey, 0) == 0;
            if (IsNewUser)
            { //tutorial not seen
                // The tutorial runs only when the flag is 0 or absent; otherwise the game starts
                // at once (after the countdown when the game asks for one).
                StartTutorial();
            }
            else
                StartCountDownORGame();
        }

        protected void StartTutorial()
        {
            tutorialCtrl.gameObject.SetActive(true);
            TutorialStartWriteLog(tutorialCtrl.tutorialScreens.Length);

            // Flagged as seen at start, so leaving during the tutorial still skips it next launch.
            PlayerPrefs.SetInt(tutorialPlayerPrefKey, 1); // mark tutorial as seen
            tutorialCtrl.StartTutorial(OnTutorialStepDisplayed, StartGameAfterTutorial);

        }

        protected virtual void StartGame()
        {
            if (gamePlayUIParentGO != null)
                gamePlayUIParentGO.SetActive(true);
            PlayBGSound(true);
        }
        private void StartCountDownORGame()
        {
            // isCountDownAvailable defaults to false; subclasses set it before OnGameLaunched to
            // get a countdown.
            if (isCountDownAvailable)
                countDownCtrl.StartCountDown(StartGame);
            else
                StartGame();
        }
        public abstract void TutorialStartWriteLog(int totalSteps);
        private void OnTutorialStepDisplayed(int currentStepNum, int totalSteps)
        {
            // Steps arrive zero based and are logged one based, so the first screen logs as 1 of
            // N.
            TutorialStepWriteLog(currentStepNum + 1, totalSteps);
        }
        public abstract void TutorialStepWriteLog(int currentStepNum, int totalSteps);
        public abstract void TutorialEndWriteLog();
        private void StartGameAfterTutorial()
        {
            TutorialEndWriteLog();
            tutorialCtrl.gameObject.SetActive(false);
            StartCountDownORGame();
        }
        public abstract void PlayBGSound(bool status);
    }
}
