using UnityEngine;

namespace Tambola
{
    /// <summary>
    /// The platform session's values that the log rows carry.
    /// </summary>
    public class PlatformModel
    {
        public static PlatformModel Ins = new PlatformModel();
        public bool IsUserInGame;
        public bool isOnline => Application.internetReachability != NetworkReachability.NotReachable;
        public Transaction transaction = new Transaction();
        public string VendorId = "";
        public string gameEntryPoint = "";

        public class Transaction
        {
            public string txnId = "";
            public string refId = "";
        }
    }

    /// <summary>
    /// The game settings the log rows carry.
    /// </summary>
    public static class GameSettingCtrl
    {
        public static string maxOrMuzz = "";
        public static string diamondOrAuto = "";
    }

    /// <summary>
    /// Log column names.
    /// </summary>
    public static class GameLogEvent
    {
        public const string TxnId = "txnId";
        public const string apiTimeTaken = "apiTimeTaken";
        public const string reason = "reason";
    }
}
