using UnityEngine;

namespace Games.BharatRun
{
	public class BaseMovingObjsCtrl : MonoBehaviour
	{
		/// <summary>
		/// Virtual so subclasses can override it. LateUpdate runs after every Update in a frame.
		/// </summary>
		public virtual void LateUpdate()
		{
		}

		public Vector3 dir;
	}
}
