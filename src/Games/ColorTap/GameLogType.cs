/*
 * Names this game's log types on top of the base ones; each constant's value is its own name, such
 * as GameState.
 */
namespace Games.ColorTap
{
    public class GameLogType : BaseLogController.BaseLogType
    {
        public const string GameState = nameof(GameState);
        public const string APICall = nameof(APICall);
        public const string ScoreUpdate = nameof(ScoreUpdate);
        public const string TutorialState = nameof(TutorialState);
    }
}
