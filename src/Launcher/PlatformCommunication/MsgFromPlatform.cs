using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// A message from the platform (CommunicationCtrl.ReceiveMsgFromPlatform): msgEventId names
    /// its receiver (MsgEventIds), eventType is the receiver's event number and eventData its JSON.
    /// </summary>
    [Serializable]
    public class MsgFromPlatform
    {
        public string msgEventId;
        public int eventType;
        public string eventData;
    }
}
