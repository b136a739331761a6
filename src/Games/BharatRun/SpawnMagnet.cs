/*
 * Each time the object is enabled, shows one magnet at a random spawn point. The magnet is made
 * from CollectablesCtrl's prefab on first use and reused after that.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
	public class SpawnMagnet : MonoBehaviour
	{
		public void OnEnable()
		{
			if (!magnet)
				magnet = Instantiate(CollectablesCtrl.instance.magnet, transform);
			magnet.transform.position = magnetPos[Random.Range(0, magnetPos.Count)].position;
			magnet.SetActive(true);
		}

		private void OnDrawGizmos()
		{
		}

		[SerializeField]
		private List<Transform> magnetPos;

		private GameObject magnet;
	}
}
