using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
	public class SpawnMagnet : MonoBehaviour
	{
		/// <summary>
		/// Runs each time the object is activated, not just the first time.
		/// </summary>
		public void OnEnable()
		{
		}

		private void OnDrawGizmos()
		{
		}

		[SerializeField]
		private List<Transform> magnetPos;

		private GameObject go;
	}
}
