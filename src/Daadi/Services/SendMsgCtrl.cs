using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Daadi.Services
{
    /// <summary>
    /// Sends the game's messages to the platform.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        /// <summary>The result of a game: won or lost, with the player's score.</summary>
        public void SendGameEnd(bool won, int score)
        {
            GameStartData result = new GameStartData { gameWon = won, score = score, level = PersistentData.gameInfo?.level };
            SendMsg(API.GameEnd, UnityToPlatformEventTypes.GameEnd, result);
        }
    }
}
