using System;

namespace WinCheck
{
    public static class WinChecker
    {
        /// <summary>
        /// Raised when a level is lost: (levels failed, score, seconds taken).
        /// </summary>
        public static Action<int, int, int> levelFailed;
    }
}
