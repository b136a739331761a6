using UnityEngine;

// Token: 0x02000136 RID: 310
public static class DisplayMsgs
{
	// Token: 0x04000667 RID: 1639
	public const string tournamentCompleted = "Tournament Completed";

	// Token: 0x04000668 RID: 1640
	public const string btnText = "Okay";

	// Token: 0x04000669 RID: 1641
	public const string noLives = "Ran out of lives? No problem! Refresh your supply and keep playing!";

	// Token: 0x0400066A RID: 1642
	public const string livesPurchaseNotAllowed = "All Lives Exhausted! Great effort, but this tournament's journey ends here. Exciting new challenge awaits in the next tournament.";
}
