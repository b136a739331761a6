using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun.Obstacles
{
    public class PlaceholderCtrl : MonoBehaviour
    {
        private void OnEnable()
        {
        }

        /// <summary>
        /// Void; any spawned obstacles reach the caller only through onSpwanComplete.
        /// </summary>
        public void SpwanObstacleAsPerLaneMode(string laneMode, Action<List<GameObject>> onSpwanComplete, bool canPlaceSplCollectable, int collectableSpawnProb)
        {
        }

        private List<GameObject> SpwanObstaclesAsPerPattern(List<string> obstaclesPattern, bool canPlaceSplCollectable, int collectableSpawnProb)
        {
            return null;
        }

        private void PlaceObstacleInPlaceholder(int totalObstacles, ObstacleCtrl barrierController)
        {
        }

        private const float LENGTH_OF_PLACEHOLDER = 60f;

        /// <summary>
        /// Serialized despite being private, so Unity saves it and shows it in the Inspector.
        /// </summary>
        [SerializeField]
        private float usedLength;
    }
}
