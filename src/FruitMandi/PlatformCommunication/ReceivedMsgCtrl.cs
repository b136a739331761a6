using FruitMandi.PlatformCommunication;
using Games;
using Launcher;
using Launcher.PlatformCommunication;
using UnityEngine;
using UnityEngine.SceneManagement;
using Games.IAPManager;

namespace FruitMandi.PlatformCommunication
{
    /// <summary>
    /// Same name as the Spaceninja.PlatformCommunication class. The namespace decides which one is
    /// used.
    /// </summary>
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        public void HandleReceviedMsg(int dataType, string data)
        {
        }
    }
}
