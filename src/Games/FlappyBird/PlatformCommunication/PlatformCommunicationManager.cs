/*
 * Names the events passed each way between FlappyBird and the hosting platform.
 */
using Games.FlappyBird.PlatformCommunication;
using UnityEngine;

namespace Games.FlappyBird.PlatformCommunication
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
