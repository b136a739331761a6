/*
 * Starts a run and logs the tutorial. Start fetches the log controller, picks the difficulty from
 * the saved level, reports the launch, and shows the tutorial panel only to new users. StartGame
 * lets the base class run first, then resumes the game. The tutorial hooks write SceneCheck rows
 * and send the tutorial APIs and asset logs. The step number is stored on GameManager so the end
 * hook can tell a finished tutorial from an aborted one.
 */
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// How the tutorial's log names the start and the end.
    /// </summary>
    public enum StartPhase { Tutorial, AtStart }

    public enum EndPhase { Abort, Completed }

    public class GameStartCtrl : BaseGameStartCtrl
    {
        /// <summary>
        /// Must be assigned in the Inspector, since Start calls it unconditionally.
        /// </summary>
        [SerializeField] private DifficultManager difficultManager;
        private LogController logCtrl;

        private void Start()
        {
            // Fetched first, because every log method below uses logCtrl.
            logCtrl = GameService.Instance.LogsCtrl;

            // Chosen before the launch is reported, so CurrentLevelInfo already holds the saved
            // level's values.
            difficultManager.SetDifficulty();
            OnGameLaunched(GameKeys.FlappyBird);
            // IsNewUser decides whether the tutorial panel starts shown or hidden.
            GameManager.instance.tutorialPanel.SetActive(IsNewUser);
        }

        protected override void StartGame()
        {
            //This will be called after we received game start and user data ready from platform, you can do the initialize of game scene by read user data.
            Debug.Log("OnSetPlayerDataReady");
            base.StartGame();
            GameManager.instance.ResumeGame();
        }

        public override void TutorialStartWriteLog(int totalSteps)
        {
            string logName = StartPhase.Tutorial.ToString();
            if (IsNewUser == false)
            {
                logName = StartPhase.AtStart.ToString();
            }
            logCtrl.WriteLog(GameLogType.SceneCheck, logName);
            
            // The payload is bool.ToString(), "True" or "False", not JSON, and the result is
            // ignored.
            GameService.CreateAPIRequest(eAPIGroupType.for_newuser, eAPIType.FB_TUTORIAL_CS,IsNewUser.ToString(), (bool _success) =>
            {

            });
        }

        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
        {
            // The step and the total go to the tutorial columns; each slide shown counts as a text.
            GameManager.instance.tutorialTextCounter = currentStepNum;
            logCtrl.WriteLog(GameLogType.SceneCheck, tutorialCurrentScreen: currentStepNum.ToString(), tutorialTotalSteps: totalSteps.ToString());
            GameService.CreateAPIRequest(eAPIGroupType.for_newuser, eAPIType.FB_TUTORIAL_S_S,
                "{\"TutorialSlideno\":" + currentStepNum + ",\"TotalTutorialSlides\":" + totalSteps + "}", (bool _success) =>
                {
                    Debug.Log("FB_TUTORIAL_S_S");
                });

            // NumberOfTutorialSlides carries the current step number, not a count of slides seen.
            GameService.UploadAssetLog(
                "{\"NumberOfTutorialSlides\":" + currentStepNum +
                ",\"LengthOfTutorialSlides\":" + totalSteps +
                ",\"logname\":\"TutorialScreenLog\"}", 
                (status) =>
                {
                    if (status)
                        Debug.Log("Successfully upload asset log");
                    else
                        Debug.Log("Upload asset Log failed");
                });
        }


        public override void TutorialEndWriteLog()
        {
            string logName = EndPhase.Abort.ToString();
            // Completed needs a last stored step of at least 4; stopping on step 3 logs Abort. The
            // counter holds whatever TutorialStepWriteLog last stored.
            if (GameManager.instance.tutorialTextCounter >= 4)
            {
                logName = EndPhase.Completed.ToString();
            }
            logCtrl.WriteLog(GameLogType.SceneCheck, logName);
        }

        public override void PlayBGSound(bool status)
        {
            // Logged as lowercase "true"/"false", not bool.ToString's "True"/"False".
            logCtrl.WriteLog(GameLogType.SoundStatus, soundStatus: status ? "true" : "false");
        }
    }
}
