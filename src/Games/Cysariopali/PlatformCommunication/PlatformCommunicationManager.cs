/*
 * Enums for messages between the game and the hosting platform. One enum covers each direction at
 * start and end, and another covers messages received while the game runs.
 */
using UnityEngine;
using Games.Cysariopali.PlatformCommunication;

namespace Games.Cysariopali.PlatformCommunication
{
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        GameEnd
    }

    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }

    /// <summary>
    /// The platform's messages while the game runs.
    /// </summary>
    public enum eReceivedMsgType
    {
        eLeavePlatform,
        ePlayerDataReady,
        ePlatformPause,
        ePlatformResume
    }
}
