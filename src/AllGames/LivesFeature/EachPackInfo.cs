using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	[Serializable]
	public class EachPackInfo
	{
		public int id;

		public float price;

		public string description;

		/// <summary>
		/// Lives in the pack.
		/// </summary>
		public int amount;
	}
}
