using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	// Token: 0x0200015D RID: 349
	[Serializable]
	public class DisplayMsgInfo
	{
		// Token: 0x04000732 RID: 1842
		public string displayMsg;
	}
}
