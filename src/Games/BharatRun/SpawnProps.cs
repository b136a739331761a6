using Launcher;
using UnityEngine;

namespace Games.BharatRun
{
	public class SpawnProps : MonoBehaviour
	{
		/// <summary>
		/// Unity never calls this itself. Another script has to call it.
		/// </summary>
		public void Call_Start()
		{
		}

		private void OnDrawGizmos()
		{
		}

		private bool Is_Spawned;
	}
}
