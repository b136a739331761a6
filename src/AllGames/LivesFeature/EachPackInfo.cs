using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	// Token: 0x0200015F RID: 351
	[Serializable]
	public class EachPackInfo
	{
		// Token: 0x04000736 RID: 1846
		public int id;

		// Token: 0x04000737 RID: 1847
		public float price;

		// Token: 0x04000738 RID: 1848
		public string description;

		/// <summary>
		/// Lives in the pack.
		/// </summary>
		public int amount;
	}
}
