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

        private void OnEnable()
        {
        }

        /// <summary>
        /// Takes the level's DifficultyParams; the body is empty, so a change of level does not
        /// alter spawning.
        /// </summary>
        private void OnChangeInDifficulty(DifficultyParams difficultyParams)
        {
        }

        public void Spawn()
        {
        }

        public void StopSpawning()
        {
        }

        private void OnDisable()
        {
        }
    }
}
