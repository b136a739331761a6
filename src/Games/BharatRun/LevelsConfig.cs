using System;
using System.Collections.Generic;

namespace Games.BharatRun
{
    [Serializable]
    public class LevelsConfig
    {
        /// <summary>
        /// Every laneMode named in a level's laneModes needs a matching LaneConfig entry here; one
        /// without (No Obstacles) leaves its lane empty.
        /// </summary>
        public List<LaneConfig> lanesConfig;
        public List<LevelInfo> levels;
    }

    [Serializable]
    public class LevelInfo
    {
        public int level;
        public float duration;
        public List<string> laneModes;
        /// <summary>
        /// Stored as an int, so probability steps are whole numbers, presumably on a percent scale.
        /// </summary>
        public int collectSpawnProb;
        public bool canShuffleModes;
    }

    [Serializable]
    public class LaneConfig
    {
        public string laneMode;
        public List<ObstaclePattern> obstaclePatterns;
    }

    [Serializable]
    public class ObstaclePattern
    {
        /// <summary>
        /// A sequence of ObstacleType strings, with "Empty" marking a slot that has no obstacle.
        /// In the config each one is Base64; ConfigData decodes them.
        /// </summary>
        public List<string> pattern;
    }

    public class LaneModes
    {
        /// <summary>
        /// The string values have to match the laneMode text in the config exactly, spaces
        /// included.
        /// </summary>
        public const string NO_OBSTALCES = "No Obstacles";
        public const string VERY_EASY = "Very Easy";
        public const string EASY = "Easy";
        public const string MEDIUM = "Medium";
        public const string DIFFICULT = "Difficult";
        public const string HARD = "Hard";
    }
}
