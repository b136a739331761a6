using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	[Serializable]
	public class GameInfo
	{
		public int gameId;

		public int tournamentId;
	}
}
