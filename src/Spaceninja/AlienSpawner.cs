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
		/// <summary>
		/// Every reduceEvery seconds the interval drops by reduceBy, down to minSpawnInterval.
		/// </summary>
		public float reduceEvery = 10f;
		public float reduceBy = 0.1f;
		public float minSpawnInterval = 0.3f;
		private bool configApplied;
		private void Update()
		{
			// The downloaded config applies once, as soon as it is in.
			if (!configApplied && GameConfigManager.Instance != null && GameConfigManager.Instance.isConfigLoaded)
				UpdateAlienCraftsFromGameData();
			timer += Time.deltaTime;
			if (timer >= spawnInterval)
			{
				SpawnAlienCraft();
				timer = 0f;
			}
		}
		/// <summary>
		/// Scales the weights to sum to 1, so each is the chance of its type.
		/// </summary>
		private void UpdateAlienProbablity()
		{
			float total = 0f;
			foreach (AlienCraft alienCraft in alienCraftTypes)
				total += alienCraft.spawnProbability;
			if (total > 0f)
				foreach (AlienCraft alienCraft in alienCraftTypes)
					alienCraft.spawnProbability /= total;
		}
		private void Start()
		{
			UpdateAlienProbablity();
			StartCoroutine(GraduallyReduceSpawnInterval());
		}
		private IEnumerator GraduallyReduceSpawnInterval()
		{
			while (true)
			{
				yield return new WaitForSeconds(reduceEvery);
				spawnInterval = Mathf.Max(minSpawnInterval, spawnInterval - reduceBy);
			}
		}
		/// <summary>
		/// The config's lists hold one entry per alien type, in the order of alienCraftTypes.
		/// </summary>
		private void UpdateAlienCraftsFromGameData()
		{
			GameConfigManager.Aliens aliens = GameConfigManager.Instance.gameConfig.aliens;
			for (int i = 0; i < alienCraftTypes.Count; i++)
			{
				alienCraftTypes[i].verticalSpeed = aliens.alienBaseVSpeed[i];
				alienCraftTypes[i].horizontalSpeed = aliens.alienBaseHSpeed[i];
				alienCraftTypes[i].spawnProbability = aliens.alienTypeProbablity[i];
			}
			spawnInterval = aliens.alienSpawnInterval[0];
			reduceEvery = aliens.alienDecrementalSpawnInterval[0];
			reduceBy = aliens.aleinIntervalDecrement[0];
			UpdateAlienProbablity();
			configApplied = true;
		}
		private void SpawnAlienCraft()
		{
			// Weighted pick: a random point in [0, 1) falls in one type's share.
			float pick = UnityEngine.Random.value;
			AlienCraft alienCraft = alienCraftTypes[alienCraftTypes.Count - 1];
			foreach (AlienCraft type in alienCraftTypes)
			{
				if (pick < type.spawnProbability)
				{
					alienCraft = type;
					break;
				}
				pick -= type.spawnProbability;
			}
			Vector3 spawnPosition = spawnGameobjPos.transform.position + UnityEngine.Random.Range(-spawnAreaWidth / 2f, spawnAreaWidth / 2f) * Vector3.left;
			GameObject spawned = Instantiate(alienCraft.prefab, spawnPosition, Quaternion.identity);
			AlienMovement movement = spawned.GetComponent<AlienMovement>();
			movement.verticalSpeed = alienCraft.verticalSpeed;
			movement.horizontalSpeed = alienCraft.horizontalSpeed;
		}
	}
}
