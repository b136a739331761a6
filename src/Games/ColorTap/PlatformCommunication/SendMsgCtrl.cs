using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Games.ColorTap.PlatformCommunication
{
    /// <summary>
    /// Sends ColorTap's events to the platform.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        /// <summary>
        /// The round is over: the platform gets the final score as a level result.
        /// </summary>
        public void EndGame(int score)
        {
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.EndGame, new GameStartData { score = score });
        }
    }
}
