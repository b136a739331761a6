using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	// Token: 0x02000162 RID: 354
	[Serializable]
	public class GameInfo
	{
		// Token: 0x0400073E RID: 1854
		public int gameId;

		// Token: 0x0400073F RID: 1855
		public int tournamentId;
	}
}
