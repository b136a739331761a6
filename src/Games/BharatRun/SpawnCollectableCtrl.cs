using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
	public class SpawnCollectableCtrl : MonoBehaviour
	{
		public void CheckAndInitCollectables(bool canPlaceSplCollectable, int collectSpawnProb)
		{
		}

		private void ResetCollectables()
		{
		}

		public void SpawnORActivateCollectables(bool canPlaceSplCollectable)
		{
		}

		/// <summary>
		/// The parameter named transform hides this component's own transform property inside the
		/// method.
		/// </summary>
		private GameObject PlaceCollectables(GameObject collectableType, Transform transform)
		{
			return null;
		}

		private void SpawnCollectables()
		{
		}

		private void ActivateCollectables()
		{
		}

		/// <summary>
		/// Gizmos are drawn only in the editor, never in player builds.
		/// </summary>
		private void OnDrawGizmos()
		{
		}

		[SerializeField]
		private GameObject collectableObj;

		[SerializeField]
		private List<Transform> spawnPos;

		[SerializeField]
		private List<GameObject> collectables;

		[SerializeField]
		private GameObject splCollectable;
	}
}
