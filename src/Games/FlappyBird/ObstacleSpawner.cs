using UnityEngine;

namespace Games.FlappyBird
{
    public class ObstacleSpawner : MonoBehaviour
    {
        public GameObject[] Prefabs;

        /// <summary>
        /// Public and serialized, so the Inspector value applies until other code changes it.
        /// </summary>
        public float SpawnRate;

        public float MinHeight;
        public float MaxHeight;

        /// <summary>
        /// Spawning runs while the spawner is enabled, at the current level's rate.
        /// </summary>
        private void OnEnable()
        {
            DifficultyCtrl.OnChangeInDifficulty.AddListener(OnChangeInDifficulty);
            OnChangeInDifficulty(DifficultyCtrl.CurrentLevelInfo);
        }

        /// <summary>
        /// Takes the level's DifficultyParams: spawning restarts at the level's interval.
        /// </summary>
        private void OnChangeInDifficulty(DifficultyParams difficultyParams)
        {
            SpawnRate = difficultyParams.SpawnIntervalInSec;
            StopSpawning();
            InvokeRepeating(nameof(Spawn), SpawnRate, SpawnRate);
        }

        /// <summary>
        /// A pipe pair from the pool, at a random height, moving at the level's speed.
        /// </summary>
        public void Spawn()
        {
            ObstacleCtrl obstacle = FindObjectOfType<PoolingManager>().GetObstacle(Prefabs[Random.Range(0, Prefabs.Length)]);
            obstacle.transform.position = transform.position + Vector3.up * Random.Range(MinHeight, MaxHeight);
            obstacle.speed = DifficultyCtrl.CurrentLevelInfo.ObstacleSpeed;
            obstacle.gameObject.SetActive(true);
        }

        public void StopSpawning()
        {
            CancelInvoke(nameof(Spawn));
        }

        private void OnDisable()
        {
            DifficultyCtrl.OnChangeInDifficulty.RemoveListener(OnChangeInDifficulty);
            StopSpawning();
        }
    }
}
