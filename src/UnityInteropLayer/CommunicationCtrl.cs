using Launcher;
using Launcher.PlatformCommunication;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityInteropLayer
{
    public class CommunicationCtrl : MonoBehaviour
    {
        public static CommunicationCtrl instance;
        private AndroidJavaObject currentActivity;
        [SerializeField]
        public LivesPurchaseHandler livesPurchaseHandler;
        void Awake()
        {
            instance = this;

            // ✅ Connect to the Android Activity
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }



        }

        void Start()
        {

        }

        /// <summary>
        /// The platform's messages arrive here (UnitySendMessage); each goes to the receiver its
        /// msgEventId names: the launcher, the lives feature, or else the active game.
        /// </summary>
        public void ReceiveMsgFromPlatform(string msg)
        {
            MsgFromPlatform msgFromPlatform = JsonUtility.FromJson<MsgFromPlatform>(msg);
            IGame gameClient;
            switch (msgFromPlatform.msgEventId)
            {
                case MsgEventIds.LaunchScene:
                    gameClient = new Launcher.LauncherService();
                    break;
                case MsgEventIds.GameLivesFeature:
                    gameClient = new AllGames.LivesFeature.LivesFeatureService();
                    break;
                default:
                    gameClient = Client.GameClient(new Launcher.LauncherService(), instance);
                    break;
            }
            gameClient.ReceivedMsgCtrl.HandleReceviedMsg(msgFromPlatform.eventType, msgFromPlatform.eventData);
        }

        public void ReceiveData(string data)
        {
            switch(data)
            {
                case AllGames.LivesFeature.BlastLivesFeature.purchaseCompletedTag:
                    LivesPurchaseHandler.OnLivesBuyComplete?.Invoke("SUCCESS");
                    livesPurchaseHandler.livePrefabClone.DisablLivesUI();
                    break;

                case AllGames.LivesFeature.BlastLivesFeature.purchaseCanceledTag:
                    LivesPurchaseHandler.OnLivesBuyComplete?.Invoke("CANCELLED");
                    break;

                case AllGames.LivesFeature.BlastLivesFeature.purchaseFailedTag:
                    LivesPurchaseHandler.OnLivesBuyComplete?.Invoke("FAILED");
                    break;
            }
        }

        public void SendData(string data)
        {
            string eventMessage;
            switch (data)
            {
                case AllGames.LivesFeature.BlastLivesFeature.backPreBuyingLives:
                    eventMessage = ANALYTICS_PlatformCommunication.Event.back.ToString();
                    AnalyticsEventActionsStoreAvatarPreBuying.EventMain(eventMessage, "back to backPreBuyingLives");
                    break;

                case AllGames.LivesFeature.BlastLivesFeature.buyLivesClikedPreBuying:
                    eventMessage = ANALYTICS_PlatformCommunication.Event.button_click.ToString();
                    AnalyticsEventActionsStoreAvatarPreBuying.EventMain(eventMessage, "buyLivesClikedPreBuying");
                    break;

                case AllGames.LivesFeature.BlastLivesFeature.buyLivesFromlivesExpiry:
                    eventMessage = ANALYTICS_PlatformCommunication.Event.button_click.ToString();
                    AnalyticsEventActionsStoreAvatarPreBuying.EventMain(eventMessage, "buyLivesFromlivesExpiry");
                    break;
            }

            Debug.LogError("SEND MESSAGE CALLED "+data);
#if UNITY_ANDROID
            AllGames.LivesFeature.SendMsgCtrl.CheckLivesAvailability();
#endif
        }

        public void DisplayToast(string toastMsg)
        {
            Debug.Log(toastMsg);
#if UNITY_ANDROID
               
            try
            {
                currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");

                    // ✅ Get application context
                    AndroidJavaObject appContext = currentActivity.Call<AndroidJavaObject>("getApplicationContext");

                    // ✅ Create the Toast object
                    AndroidJavaObject toastObject = toastClass.CallStatic<AndroidJavaObject>(
                       "makeText", appContext, toastMsg, toastClass.GetStatic<int>("LENGTH_SHORT")
                    );

                    // ✅ Show the Toast
                    toastObject.Call("show");
                }));
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to show Toast: " + e);
            }
#endif
        }

        public void StartGame()
        {
            
            IGame gameClient = Client.GameClient(new Launcher.LauncherService(), instance);

            GameStartData gameStartData= new GameStartData();
            if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isTrialEnded)
            {
                gameStartData.gameWon = false;
                gameStartData.score = 0;
                gameStartData.extraData.livesLeft = "0";
                gameStartData.extraData.hintsLeft = 0;
                gameStartData.extraData.isInsufficnetCoins = true;
                gameStartData.timeTaken = 0;
                gameStartData.level = PersistentData.gameInfo.level;
                gameStartData.noOfQuestionSuccessfullyTaken = 0;
                gameStartData.trialCompleted = true;
                gameStartData.tournamentCompleted = false;
                Debug.Log("Insufficient coins");
                WinCheck.WinChecker.levelFailed?.Invoke(1, gameStartData.score, (int)gameStartData.timeTaken);

            }                

            else
            {
                Debug.LogError("START GAME call"+ gameStartData.extraData.isInsufficnetCoins);
                gameClient.BaseLogsCtrl.SendLevelStartLogs();
                gameClient.ReceivedMsgCtrl.HandleGameStartData(PersistentData.gameStartData);
            }



            GameStateLogger.OnGameStart(PersistentData.gameInfo.gameType);
        }

        public void SubmitScore()
        {
            //for purchase lives
            if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isTrialEnded ||
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isLivesEnded)
            {
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.ResetLivesRelatedFeatureComponents();
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.unloackedLevelCount = 0;
                Application.Quit();
                return;
            }
            //for play again lives logic
            if (AllGames.LivesFeature.BlastLivesFeature.isOutOfMoves)
            {
                AllGames.LivesFeature.BlastLivesFeature.isOutOfMoves = false;
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.ResetLivesRelatedFeatureComponents();
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.unloackedLevelCount = 0;
                Application.Quit();
                return;
            }
            IGame gameClient = Client.GameClient(new Launcher.LauncherService(), instance);
            gameClient.BaseLogsCtrl.LevelEndLogs();
        }

        public void EndGame(Games.QuitReasons quitReason)
        {
            GameStateLogger.OnGameQuit(PersistentData.gameInfo.gameType, quitReason);
            IGame gameClient = Client.GameClient(new Launcher.LauncherService(), instance);

            try
            {
                AnalyticsEventActionsStoreAvatarPreBuying.EventActionLeaveLevelLog(quitReason.ToString());
            }
            catch
            {

            }

            try
            {
                AllGames.LivesFeature.tournamentLevelEndModel.NewTournamentData.FireQuitEvent(quitReason.ToString());
            }
            catch
            {

            }
            //for purchase lives
            if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler != null)
            {
                if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isTrialEnded || 
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isLivesEnded)
                {
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.ResetLivesRelatedFeatureComponents();
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.unloackedLevelCount = 0;
                    Application.Quit();
                    return;
                }
            }

            //for play again lives logic
            if (AllGames.LivesFeature.BlastLivesFeature.isOutOfMoves)
            {
                AllGames.LivesFeature.BlastLivesFeature.isOutOfMoves = false;
                if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler != null)
                {
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.ResetLivesRelatedFeatureComponents();
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.unloackedLevelCount = 0;
                }
                Application.Quit();
                return;
            }
        }

        public void BackToAndroid()
        {
            IGame gameClient = Client.GameClient(new Launcher.LauncherService(), instance);
            if (PersistentData.gameInfo?.content != null)
            {
                AnalyticsEventActionsStoreAvatarPreBuying.EventActionLeaveLevelLog("time_out");
                Application.Quit();
            }
        }
    }
}
