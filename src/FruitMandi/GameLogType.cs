/*
 * Log type names for this game's rows, added to those inherited from
 * BaseLogController.BaseLogType.
 */
namespace FruitMandi
{
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string ScoreUpdate = "ScoreUpdate";

        public const string GameState = "GameState";

        public const string SoundStatus = "SoundStatus";

        public const string APICall = "APICall";

        public const string Chop = "Chop";
    }
}
