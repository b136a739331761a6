namespace Launcher
{
    /// <summary>
    /// The launcher has no log controller; its message controller is created on first use.
    /// </summary>
    public class LauncherService : IGame
    {
        private static ReceivedMsgCtrl receivedMsgCtrl;

        public BaseLogController BaseLogsCtrl { get { return null; } }

        public IReceivedMsgCtrl ReceivedMsgCtrl { get { return receivedMsgCtrl ?? (receivedMsgCtrl = new ReceivedMsgCtrl()); } }
    }
}
