/*
 * Scoring and timing constants, plus the obstacle type strings used in obstacle patterns.
 */
namespace Games.BharatRun
{
    public class Constants
    {
        public const int SCORE_PER_METER = 10;
        /// <summary>
        /// At these rates 100 meters give 1000 score and 3 coins give 150.
        /// </summary>
        public const int SCORE_PER_COIN = 50;
        public const int COINS_DISPLAY_LEVEL = 2;
        public const float SPL_COLLECTABLE_TIME = 10f;
    }

    public class ObstacleType
    {
        /// <summary>
        /// "Empty" marks a pattern slot with no obstacle.
        /// </summary>
        public const string EMPTY = "Empty";
        public const string BARRIER = "Barrier";
        public const string AUTO = "Auto";
        public const string CAR = "Car";
        public const string BUS = "Bus";
        public const string RAMPBUS1X = "RampBus1X";
        public const string RAMPBUS2X = "RampBus2X";
    }


}
