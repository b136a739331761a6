/*
 * Static state shared across scenes, filled from the platform's launch and game-start messages and
 * then read by the game, lives and tournament code.
 */
using Launcher.PlatformCommunication;

public static class PersistentData
{
    public static bool isSoundOn = true;
    public static string boardInfo = null;
    public static GameStartData gameStartData = null;
    public static GameInfo gameInfo = null;
    public static LogsInfo logsInfo = null;
    public static TournamentInfo tournamentInfo = null;
    public static string subscriptionId = null;
    public static bool shouldEnableLivesPurchaseFeature = false;
}
