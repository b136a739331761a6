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
			if (Is_Spawned)
				return;
			Is_Spawned = true;
			foreach (GameObject prop in cityData.city.listProps)
				Instantiate(prop, transform);
		}

		/// <summary>
		/// The city whose roadside props are put out.
		/// </summary>
		public CityData cityData;

		private void OnDrawGizmos()
		{
		}

		private bool Is_Spawned;
	}
}
