/*
 * Names the events passed each way between ColorTap and the hosting platform.
 */
using UnityEngine;
using Games.ColorTap.PlatformCommunication;

namespace Games.ColorTap.PlatformCommunication
{
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        EndGame
    }

    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }
}
