using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Spaceninja.PlatformCommunication
{
    /// <summary>
    /// Sends the game's events to the platform, addressed with the game's key.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        /// <summary>
        /// The round is over: its score goes to the platform as a level result.
        /// </summary>
        public void EndGame(int score)
        {
            SendMsg(GameKeys.SpaceNinja, UnityToPlatformEventTypes.EndGame, new GameStartData { score = score, level = PersistentData.gameInfo?.level });
        }
    }
}
