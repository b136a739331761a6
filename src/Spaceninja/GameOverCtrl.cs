using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

namespace Spaceninja
{
	/// <summary>
	/// Ends the round; spaceShip and blob are the objects shown at game over.
	/// </summary>
	public class GameOverCtrl : Games.BaseGameEndCtrl
	{
		public GameObject spaceShip;
		public GameObject blob;
		public void GameOver()
		{
		}
	}
}
