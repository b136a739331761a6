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
			instance = this;
		}

		/// <summary>
		/// The special collectable (magnet) may be placed again SPL_COLLECTABLE_TIME seconds on.
		/// </summary>
		public void StartTimerToEnableSplCollectable()
		{
			canPlaceSplCollectable = false;
			Invoke(nameof(EnableSplCollectable), Constants.SPL_COLLECTABLE_TIME);
		}

		/// <summary>
		/// True once per timer: the caller places it, and the timer starts again.
		/// </summary>
		public bool CanPlaceSplCollectable()
		{
			if (!canPlaceSplCollectable)
				return false;
			StartTimerToEnableSplCollectable();
			return true;
		}

		private void EnableSplCollectable()
		{
			canPlaceSplCollectable = true;
		}

		public GameObject magnet;

		public GameObject coin;

		private bool canPlaceSplCollectable;
	}
}
