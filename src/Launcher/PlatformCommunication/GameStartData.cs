/*
 * Serializable records for the platform's game-start fields and a run's result; GameStartData
 * nests a TournamentInfo and a StartExtraData, each created with it.
 */
using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The platform's game-start data (gameStartData), and the level result record that
    /// CommunicationCtrl fills.
    /// </summary>
    [Serializable]
    public class GameStartData
    {
        public string boardInfo;
        /// <summary>
        /// Starts as a new instance rather than null, as does extraData.
        /// </summary>
        public TournamentInfo tournament = new TournamentInfo();
        public bool gameWon;
        public int score;
        public float timeTaken;
        public string level;
        public int noOfQuestionSuccessfullyTaken;
        public bool trialCompleted;
        public bool tournamentCompleted;
        public StartExtraData extraData = new StartExtraData();
    }

    [Serializable]
    public class StartExtraData
    {
        public string livesLeft;
        public int hintsLeft;
        public bool isInsufficnetCoins;
    }
}
