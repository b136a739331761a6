using System;
using Launcher.PlatformCommunication;
using RestClient.Core;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// The game server's API groups.
    /// </summary>
    public enum eAPIGroupType { for_newuser, RoundRobin }

    /// <summary>
    /// The game server's APIs: the tutorial's start and slides, and the score upload.
    /// </summary>
    public enum eAPIType { FB_TUTORIAL_CS, FB_TUTORIAL_S_S, UPLOAD_SCORE }

    /// <summary>
    /// Gives access to the log and message controllers, which are held in static fields.
    /// </summary>
    public class GameService : IGame
    {
        #region Parameters

        /// <summary>
        /// Each field is created on first use, the log controller with the platform's log folders.
        /// </summary>
        static LogController logController;
        static PlatformCommunication.SendMsgCtrl sendMsgCtrl;
        static PlatformCommunication.ReceivedMsgCtrl receivedMsgCtrl;

        public static readonly GameService Instance = new GameService();

        #endregion

        #region Properties

        public BaseLogController BaseLogsCtrl
        {
            get
            {
                return LogsCtrl;
            }
        }

        /// <summary>
        /// The same object as BaseLogsCtrl, but typed so the game-specific WriteLog can be called.
        /// </summary>
        public LogController LogsCtrl
        {
            get
            {
                if (logController == null)
                {
                    logController = new LogController();
                    logController.Init(PersistentData.logsInfo);
                }
                return logController;
            }
        }

        public IReceivedMsgCtrl ReceivedMsgCtrl
        {
            get
            {
                return receivedMsgCtrl ??= new PlatformCommunication.ReceivedMsgCtrl();
            }
        }


        public PlatformCommunication.SendMsgCtrl SendMsgCtrl
        {
            get
            {
                return sendMsgCtrl ??= new PlatformCommunication.SendMsgCtrl();
            }
        }

        #endregion

        #region Game server

        /// <summary>
        /// Posts the payload to the game server's API (base address KeyParameter.AndBaseUrl, then
        /// group/type); onDone gets whether it succeeded.
        /// </summary>
        public static void CreateAPIRequest(eAPIGroupType groupType, eAPIType apiType, string payload, Action<bool> onDone)
        {
            Post(groupType + "/" + apiType, payload, onDone);
        }

        /// <summary>
        /// Posts an analytics asset log to the game server.
        /// </summary>
        public static void UploadAssetLog(string assetLog, Action<bool> onDone)
        {
            Post("assetLog", assetLog, onDone);
        }

        /// <summary>
        /// Posts an asset log with the player's score.
        /// </summary>
        public static void UploadAssetLog(string assetLog, int score, Action<bool> onDone)
        {
            Post("assetLog?score=" + score, assetLog, onDone);
        }

        private static void Post(string path, string body, Action<bool> onDone)
        {
            RestWebClient client = RestWebClient.Instance;
            client.StartCoroutine(client.HttpPost(KeyParameter.AndBaseUrl + "/" + path, body, response => onDone(response.Error == null)));
        }

        #endregion
    }
}
