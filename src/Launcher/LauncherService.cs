namespace Launcher
{
    /// <summary>
    /// Both properties return null, since the private static field is never assigned in this class.
    /// </summary>
    public class LauncherService : IGame
    {
        private static ReceivedMsgCtrl receivedMsgCtrl;

        public BaseLogController BaseLogsCtrl { get { return null; } }

        public IReceivedMsgCtrl ReceivedMsgCtrl { get { return receivedMsgCtrl; } }
    }
}
