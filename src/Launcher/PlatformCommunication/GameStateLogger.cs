using UnityEngine;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// Logs the session's game state changes; the platform's server log level (gameInfo.serverLogLevel)
    /// turns them on when it is above zero.
    /// </summary>
    public static class GameStateLogger
    {
        public static int MasterLogLevel;

        public static void OnGameStart(string gameType)
        {
            Log("game started, game type " + gameType);
        }

        public static void OnGameQuit(string gameType, Games.QuitReasons quitReason)
        {
            Log("game quit, game type " + gameType + ", reason " + quitReason);
        }

        private static void Log(string state)
        {
            if (MasterLogLevel > 0)
                Debug.Log("GameState: " + state);
        }
    }
}
