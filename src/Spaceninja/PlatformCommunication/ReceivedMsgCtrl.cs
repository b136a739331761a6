using Spaceninja.PlatformCommunication;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Spaceninja.PlatformCommunication
{
    /// <summary>
    /// Same class name as the FruitMandi.PlatformCommunication version, but in a separate
    /// namespace, so the two are distinct types.
    /// </summary>
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        public void HandleReceviedMsg(int dataType, string data)
        {
        }
    }
}
