using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace Tambola.PlatformCommunication
{
    /// <summary>
    /// Tambola's messages to the platform.
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventTypes>
    {
        /// <summary>
        /// The rule screen the player opened (2: the called-numbers board).
        /// </summary>
        public void SendRuleMsgEvent(int ruleId)
        {
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.RuleMsg, ruleId);
        }

        /// <summary>
        /// The round's result: won when a claim was valid, the score being the claims won.
        /// </summary>
        public void SendGameOverMsgEvent(GameStartData result)
        {
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventTypes.GameOver, result);
        }
    }
}
