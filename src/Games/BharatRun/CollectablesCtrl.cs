using UnityEngine;

namespace Games.BharatRun
{
	public class CollectablesCtrl : MonoBehaviour
	{
		/// <summary>
		/// Static reference through which other scripts reach this controller.
		/// </summary>
		public static CollectablesCtrl instance;

		private void Awake()
		{
		}

		public void StartTimerToEnableSplCollectable()
		{
		}

		public bool CanPlaceSplCollectable()
		{
			return default(bool);
		}

		private void EnableSplCollectable()
		{
		}

		public GameObject magnet;

		public GameObject coin;

		private bool canPlaceSplCollectable;
	}
}
