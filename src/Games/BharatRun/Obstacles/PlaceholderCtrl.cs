using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun.Obstacles
{
    public class PlaceholderCtrl : MonoBehaviour
    {
        private void OnEnable()
        {
            usedLength = 0f;
        }

        /// <summary>
        /// Void; any spawned obstacles reach the caller only through onSpwanComplete. A mode with no
        /// patterns in the config (No Obstacles) leaves the slot empty.
        /// </summary>
        public void SpwanObstacleAsPerLaneMode(string laneMode, Action<List<GameObject>> onSpwanComplete, bool canPlaceSplCollectable, int collectableSpawnProb)
        {
            usedLength = 0f;
            List<string> obstaclesPattern = ConfigData.GetObstaclesPattern(laneMode);
            onSpwanComplete(obstaclesPattern == null ? new List<GameObject>() : SpwanObstaclesAsPerPattern(obstaclesPattern, canPlaceSplCollectable, collectableSpawnProb));
        }

        /// <summary>
        /// The pattern's entries share the slot's length in turn; "Empty" keeps its share free. The
        /// special collectable, when allowed, goes on the first obstacle that carries collectables.
        /// </summary>
        private List<GameObject> SpwanObstaclesAsPerPattern(List<string> obstaclesPattern, bool canPlaceSplCollectable, int collectableSpawnProb)
        {
            List<GameObject> obstacles = new List<GameObject>();
            foreach (string obstacleType in obstaclesPattern)
            {
                if (obstacleType == ObstacleType.EMPTY)
                {
                    usedLength += LENGTH_OF_PLACEHOLDER / obstaclesPattern.Count;
                    continue;
                }
                ObstacleCtrl obstacle = PoolManager.instance.GetObject(obstacleType);
                PlaceObstacleInPlaceholder(obstaclesPattern.Count, obstacle);
                SpawnCollectableCtrl collectables = obstacle.GetComponent<SpawnCollectableCtrl>();
                if (collectables)
                {
                    collectables.CheckAndInitCollectables(canPlaceSplCollectable, collectableSpawnProb);
                    canPlaceSplCollectable = false;
                }
                obstacles.Add(obstacle.gameObject);
            }
            return obstacles;
        }

        /// <summary>
        /// Puts the obstacle in the middle of the next free share of the slot, along the street.
        /// </summary>
        private void PlaceObstacleInPlaceholder(int totalObstacles, ObstacleCtrl obstacle)
        {
            float share = LENGTH_OF_PLACEHOLDER / totalObstacles;
            obstacle.transform.SetParent(transform);
            obstacle.transform.position = transform.position + Vector3.forward * (usedLength + share / 2f);
            usedLength += share;
            obstacle.gameObject.SetActive(true);
        }

        private const float LENGTH_OF_PLACEHOLDER = 60f;

        /// <summary>
        /// Serialized despite being private, so Unity saves it and shows it in the Inspector.
        /// </summary>
        [SerializeField]
        private float usedLength;
    }
}
