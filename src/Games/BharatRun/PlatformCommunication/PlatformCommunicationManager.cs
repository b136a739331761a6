/*
 * Names the events sent each way between the runner game and the hosting platform.
 */
using UnityEngine;
using Games.BharatRun.PlatformCommunication;

namespace Games.BharatRun.PlatformCommunication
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
}
