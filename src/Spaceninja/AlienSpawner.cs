using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spaceninja
{
	public class AlienSpawner : MonoBehaviour
	{
		/// <summary>
		/// Per-type spawn settings; spawnProbability weights how often this prefab is picked.
		/// </summary>
		[Serializable]
		public class AlienCraft
		{
			public GameObject prefab;
			public float verticalSpeed;
			public float horizontalSpeed;
			public float spawnProbability;
		}
		public List<AlienCraft> alienCraftTypes;
		/// <summary>
		/// Seconds between spawns, lowered over time so the pace rises.
		/// </summary>
		public float spawnInterval;
		public float spawnAreaWidth;
		public GameObject spawnGameobjPos;
		/// <summary>
		/// Time since the last spawn, compared against spawnInterval.
		/// </summary>
		private float timer;
		private void Update()
		{
		}
		private void UpdateAlienProbablity()
		{
		}
		private void Start()
		{
		}
		private IEnumerator GraduallyReduceSpawnInterval()
		{
			return null;
		}
		private void UpdateAlienCraftsFromGameData()
		{
		}
		private void SpawnAlienCraft()
		{
		}
	}
}
