/*
 * Sends tournament level-end events to the platform. The event enum holds one value,
 * TournamentQuit.
 */
using UnityInteropLayer;

namespace AllGames.LivesFeature.tournamentLevelEndModel
{
    /// <summary>
    /// Tournament level-end events, sent to the platform.
    /// </summary>
    public class NewTournamentData : SendMsgToPlatformBase<NewTournamentData.TournamentEventType>
    {
        public enum TournamentEventType
        {
            TournamentQuit
        }

        public static void FireQuitEvent(string quitReason)
        {
            // The quit reason is passed as the message's data on the unityToPlatformDataMsg
            // channel.
            SendMsg("unityToPlatformDataMsg", TournamentEventType.TournamentQuit, quitReason);
        }
    }
}
