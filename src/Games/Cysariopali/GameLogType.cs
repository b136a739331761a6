/*
 * Log type names for this game; each constant's string equals its name, and they sit alongside the
 * inherited base types.
 */
namespace Games.Cysariopali
{
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string PawnMove = "PawnMove";
		public const string GameState = "GameState";
        public const string SoundStatus = "SoundStatus";
        public const string APICall = "APICall";
        public const string Click = "Click";
    }
}
