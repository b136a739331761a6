using Launcher.PlatformCommunication;
using UnityEngine;
using UnityInteropLayer;

namespace Games
{
    /// <summary>
    /// Starts the log file of each play of a level in the active game's log controller.
    /// </summary>
    public class DataLoggingManager : MonoBehaviour
    {
        public void SetUpLogFile(string gameKey, int levelSetNum, int levelNum)
        {
            // The launcher has no log controller, so outside a game no file is made.
            BaseLogController logsCtrl = Client.GameClient(new Launcher.LauncherService(), CommunicationCtrl.instance).BaseLogsCtrl;
            logsCtrl?.Init(PersistentData.logsInfo, gameKey + "_" + levelSetNum + "_" + levelNum);
        }
    }
}
