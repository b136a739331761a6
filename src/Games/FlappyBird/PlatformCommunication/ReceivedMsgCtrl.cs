namespace Games.FlappyBird.PlatformCommunication
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        /// <summary>
        /// Incoming platform messages are accepted and ignored; every data type is a no-op.
        /// </summary>
        public void HandleReceviedMsg(int dataType, string data)
        {
        }
    }
}
