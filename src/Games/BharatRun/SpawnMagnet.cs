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
			if (!go)
				go = Instantiate(CollectablesCtrl.instance.magnet, transform);
			go.transform.position = magnetPos[Random.Range(0, magnetPos.Count)].position;
			go.SetActive(true);
		}

		private void OnDrawGizmos()
		{
		}

		[SerializeField]
		private List<Transform> magnetPos;

		private GameObject go;
	}
}
