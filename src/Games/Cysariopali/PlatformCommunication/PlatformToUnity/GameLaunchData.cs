/*
 * Serializable data holding one public string, boardInfo.
 */
using System;
using UnityEngine;

namespace Games.Cysariopali.PlatformCommunication.PlatformToUnity
{
    [Serializable]
    public class GameLaunchData
    {
        public string boardInfo;
    }
}
