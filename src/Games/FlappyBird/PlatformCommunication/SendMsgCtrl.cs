using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Games.FlappyBird.PlatformCommunication
{
    /// <summary>
    /// Sends the game's messages to the platform.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        /// <summary>
        /// The run's result: its final score, on the level being played, as a lost game.
        /// </summary>
        public void EndGame(int score)
        {
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.EndGame,
                new GameStartData { score = score, level = PersistentData.gameInfo?.level });
        }
    }
}
