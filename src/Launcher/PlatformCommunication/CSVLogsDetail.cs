using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// A game's columns of one CSV log row, passed to BaseLogController.WriteLog/WriteCSV.
    /// </summary>
    [Serializable]
    public class CSVLogsDetail
    {
        public string gameState;
        public string soundStatus;
        public string tutorialCurrentScreen;
        public string tutorialScreenLength;
        public string functioncalled;
        public string diceNum;
        public string finalPos;
        public string moveType;
        public string score;
        public string gameEndReason;
        public string APICall;
        public string clicked;
    }
}
