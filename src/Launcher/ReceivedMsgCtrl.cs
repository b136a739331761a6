/*
 * Handles the platform's launcher messages. App-launch data configures the selected game and
 * starts loading its bundle, and game-start data is stored for the game. Both write their results
 * into PersistentData, which the rest of the program reads. Launch data is expected first, because
 * game-start handling writes into the stored gameInfo.
 */
using Launcher.LauncherRequest;
using Launcher.PlatformCommunication;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Launcher
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        public void HandleReceviedMsg(int dataType, string data)
        {
            // The number is parsed through its string form, so 0 becomes the enum member with
            // value 0, and a number that matches no case below is ignored.
            switch ((PlatformToUnityEventType)Enum.Parse(typeof(PlatformToUnityEventType), dataType.ToString()))
            {
                case PlatformToUnityEventType.appLaunchData:
                    AppLaunchInfo launchInfo = JsonUtility.FromJson<AppLaunchInfo>(data);
                    HandleLaunchData(launchInfo);
                    break;
                case PlatformToUnityEventType.gameStartData:
                    UnityEngine.Debug.LogError("in game ctrl");
                    GameStartData gameStartData = JsonUtility.FromJson<GameStartData>(data);
                    HandleGameStartData(gameStartData);
                    UnityEngine.Debug.LogError("game start data " + data);
                    break;
            }

        }

        public void HandleLaunchData(AppLaunchInfo launchData)
        {
            UnityEngine.Debug.LogError("load next" + launchData.gameInfo.extra.data.nextLevel);
            GameStateLogger.MasterLogLevel = launchData.gameInfo.serverLogLevel;
            GameStateLogger.OnGameStart(launchData.gameInfo.gameType);
            // Only a content.gameConfig.gameType of "1" or "2" copies ids, level and tournament
            // timing into the QuizBlast or dynamic game config, and any other value sets neither.
            switch (launchData.gameInfo.content.gameConfig.gameType)
            {
                case "1":
                    AllGames.QuizBlast.GameConfig.gameId = launchData.gameInfo.idInfo.gameId;
                    AllGames.QuizBlast.GameConfig.gamePackCode = launchData.gameInfo.idInfo.gamePackCode;
                    AllGames.QuizBlast.GameConfig.level = launchData.gameInfo.level;
                    AllGames.QuizBlast.GameConfig.plateformType = launchData.gameInfo.plateformType;
                    AllGames.QuizBlast.GameConfig.gameType = launchData.gameInfo.gameType;
                    AllGames.QuizBlast.GameConfig.timezone = launchData.gameInfo.tournamentInfo.timezone;
                    AllGames.QuizBlast.GameConfig.tournamentEndTime = launchData.gameInfo.tournamentInfo.endDateTime;
                    break;
                case "2":
                    DynamicGames.DynamicGameConfig.gameId = launchData.gameInfo.idInfo.gameId;
                    DynamicGames.DynamicGameConfig.gamePackCode = launchData.gameInfo.idInfo.gamePackCode;
                    DynamicGames.DynamicGameConfig.level = launchData.gameInfo.level;
                    DynamicGames.DynamicGameConfig.plateformType = launchData.gameInfo.plateformType;
                    DynamicGames.DynamicGameConfig.gameType = launchData.gameInfo.gameType;
                    DynamicGames.DynamicGameConfig.timezone = launchData.gameInfo.tournamentInfo.timezone;
                    DynamicGames.DynamicGameConfig.tournamentEndTime = launchData.gameInfo.tournamentInfo.endDateTime;
                    break;
            }

            PersistentData.gameInfo = launchData.gameInfo;
            // The stored level is one below the sent level, so "5" stores 4, and a level that
            // doesn't parse stores 0.
            PlayerPrefs.SetInt(Games.Globals.currentLevelPlayerPrefKey, int.TryParse(launchData.gameInfo.level, out int level) ? level - 1 : 0);
            PersistentData.subscriptionId = launchData.subscriptionId;
            // Lives purchase is enabled only for subscription "test-subscription" on the "quiz"
            // platform with device model "Apple Watch", and every other case disables it.
            if (PersistentData.subscriptionId == "test-subscription")
            {
                if (PersistentData.gameInfo.plateformType == "quiz" && UnityEngine.SystemInfo.deviceModel == "Apple Watch")
                    PersistentData.shouldEnableLivesPurchaseFeature = true;
                else
                    PersistentData.shouldEnableLivesPurchaseFeature = false;
            }
            else
                PersistentData.shouldEnableLivesPurchaseFeature = false;

            PersistentData.isSoundOn = launchData.settings.isMusicActive;
            // An empty workingPath falls back to LogsInfo.Default().
            PersistentData.logsInfo = string.IsNullOrEmpty(launchData.logsInfo.workingPath) ? LogsInfo.Default() : launchData.logsInfo;
            // Without an end time, the previous tournamentInfo stays in place.
            if (!string.IsNullOrEmpty(launchData.tournamentInfo.endDateTime))
                PersistentData.tournamentInfo = launchData.tournamentInfo;

            // This runs last because LoadGame reads the asset info from the gameInfo stored above.
            // It loads the bundle file named by the URL's last path segment from
            // persistentDataPath, or falls back to the MainMenu scene.
            LauncherCtrl.instance.loadGameCtrl.StartCoroutine(LauncherCtrl.instance.loadGameCtrl.LoadGame(PersistentData.gameInfo.content.gameConfig.asset));
        }

        public void HandleGameStartData(GameStartData gameStartData)
        {
            PersistentData.gameStartData = gameStartData;
            PersistentData.boardInfo = gameStartData.boardInfo;
            // Tournament data is taken only when it has an end time, and it is then copied into
            // both the shared tournamentInfo and the stored gameInfo.
            if (!string.IsNullOrEmpty(gameStartData.tournament.endDateTime))
            {
                
                PersistentData.tournamentInfo = gameStartData.tournament;
                PersistentData.gameInfo.tournamentInfo = gameStartData.tournament;
            }
        }

       

    }
}
