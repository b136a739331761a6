/*
 * Serializable start data with public fields sessionId, gameStartTimeInSec and boardInfo.
 */
using System;
using UnityEngine;

namespace Games.Cysariopali.PlatformCommunication.PlatformToUnity
{
    [Serializable]
    public class StartGame
    {
        public string sessionId;
        public int gameStartTimeInSec;
        public string boardInfo;
    }
}
