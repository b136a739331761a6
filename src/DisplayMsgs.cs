using UnityEngine;

public static class DisplayMsgs
{
	public const string tournamentCompleted = "Tournament Completed";

	public const string btnText = "Okay";

	public const string noLives = "Ran out of lives? No problem! Refresh your supply and keep playing!";

	public const string livesPurchaseNotAllowed = "All Lives Exhausted! Great effort, but this tournament's journey ends here. Exciting new challenge awaits in the next tournament.";
}
