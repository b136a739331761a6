using System;
using UnityEngine;

namespace AllGames.LivesFeature
{
	[Serializable]
	public class DisplayMsgInfo
	{
		public string displayMsg;
	}
}
