using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
	public class SpawnCollectableCtrl : MonoBehaviour
	{
		/// <summary>
		/// Clears what an earlier use left, then puts coins out with collectSpawnProb percent.
		/// </summary>
		public void CheckAndInitCollectables(bool canPlaceSplCollectable, int collectSpawnProb)
		{
			ResetCollectables();
			if (Random.Range(0, 100) < collectSpawnProb)
				SpawnORActivateCollectables(canPlaceSplCollectable);
		}

		private void ResetCollectables()
		{
			foreach (GameObject collectable in collectables)
				collectable.SetActive(false);
			if (placedSplCollectable)
				Destroy(placedSplCollectable);
		}

		/// <summary>
		/// Coins are made on the first use and switched on again later; the special collectable
		/// takes the first spawn point when it may be placed.
		/// </summary>
		public void SpawnORActivateCollectables(bool canPlaceSplCollectable)
		{
			if (collectables.Count == 0)
				SpawnCollectables();
			else
				ActivateCollectables();
			if (canPlaceSplCollectable)
				placedSplCollectable = PlaceCollectables(splCollectable, spawnPos[0]);
		}

		/// <summary>
		/// The parameter named transform hides this component's own transform property inside the
		/// method.
		/// </summary>
		private GameObject PlaceCollectables(GameObject collectableType, Transform transform)
		{
			GameObject collectable = Instantiate(collectableType, transform.position, Quaternion.identity, transform);
			collectable.SetActive(true);
			return collectable;
		}

		private void SpawnCollectables()
		{
			foreach (Transform pos in spawnPos)
				collectables.Add(PlaceCollectables(collectableObj, pos));
		}

		private void ActivateCollectables()
		{
			foreach (GameObject collectable in collectables)
				collectable.SetActive(true);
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

		private GameObject placedSplCollectable;
	}
}
