/*
 * Models the platform's description of a launched game as nested serializable records:
 * identifiers, content config with its asset bundle, extra player data and tournament details.
 */
using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The launched game as the platform describes it; kept in PersistentData.gameInfo and sent
    /// back with every message to the platform.
    /// </summary>
    [Serializable]
    public class GameInfo
    {
        /// <summary>
        /// The level arrives as a string; LevelSelection parses it and falls back to 0 when
        /// gameInfo is absent or the text is not a number.
        /// </summary>
        public string level;
        public string gameType;
        public string plateformType;
        public string displayStatus;
        public int serverLogLevel;
        public IdInfo idInfo;
        public GameContent content;
        public ExtraInfo extra;
        public TournamentInfo tournamentInfo;
    }

    [Serializable]
    public class IdInfo
    {
        public string gameId;
        public string gamePackCode;
        public string tournamentId;
    }

    [Serializable]
    public class GameContent
    {
        public GameConfigInfo gameConfig;
    }

    [Serializable]
    public class GameConfigInfo
    {
        public string gameType;
        /// <summary>
        /// The content bundle the game loads; see AssetBundleInfo for how its URL and file name are
        /// used.
        /// </summary>
        public AssetBundleInfo asset;
    }

    [Serializable]
    public class ExtraInfo
    {
        public ExtraData data;
    }

    [Serializable]
    public class ExtraData
    {
        public string nextLevel;
        public string isPrebuyLives;
        public string username;
        public string pic;
        public string sponsorImage;
    }
}
