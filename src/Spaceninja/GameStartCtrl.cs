using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spaceninja
{
	public class GameStartCtrl : Games.BaseGameStartCtrl
	{
		/// <summary>
		/// Background music, switched by PlayBGSound.
		/// </summary>
		public AudioSource BGSource;
		private void Start()
		{
		}
		protected override void StartGame()
		{
		}
		/// <summary>
		/// Step numbers are reported with the total so progress can be logged.
		/// </summary>
		public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
		{
		}
		public override void TutorialEndWriteLog()
		{
		}
		public override void PlayBGSound(bool status)
		{
		}
		public override void TutorialStartWriteLog(int totalSteps)
		{
		}
	}
}
