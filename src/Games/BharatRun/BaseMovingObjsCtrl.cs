using UnityEngine;

namespace Games.BharatRun
{
	public class BaseMovingObjsCtrl : MonoBehaviour
	{
		/// <summary>
		/// Virtual so subclasses can override it. LateUpdate runs after every Update in a frame.
		/// Moves the piece by dir (units a second): the street comes towards the runner.
		/// </summary>
		public virtual void LateUpdate()
		{
			transform.position += dir * Time.deltaTime;
		}

		public Vector3 dir;
	}
}
