using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Games.Cysariopali.PlatformCommunication
{
    /// <summary>
    /// Sends the game's events to the platform: the match start and its result.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        public void StartGame()
        {
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.StartGame, PersistentData.boardInfo);
        }

        /// <summary>
        /// The result goes in the platform's level result record.
        /// </summary>
        public void EndGame(bool gameWon, int score)
        {
            GameStartData result = new GameStartData { gameWon = gameWon, score = score, level = PersistentData.gameInfo?.level };
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.GameEnd, result);
        }
    }
}
