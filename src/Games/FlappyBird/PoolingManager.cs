using System.Collections.Generic;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Keeps every pipe pair made, so those that left the screen are used again.
    /// </summary>
    public class PoolingManager : MonoBehaviour
    {
        private readonly List<ObstacleCtrl> obstacles = new List<ObstacleCtrl>();

        /// <summary>
        /// An unused pair, else a new one made from the prefab; it comes back inactive.
        /// </summary>
        public ObstacleCtrl GetObstacle(GameObject prefab)
        {
            ObstacleCtrl obstacle = obstacles.Find(o => !o.isUsed);
            if (obstacle == null)
            {
                obstacle = Instantiate(prefab).GetComponent<ObstacleCtrl>();
                obstacle.gameObject.SetActive(false);
                obstacles.Add(obstacle);
            }
            obstacle.isUsed = true;
            return obstacle;
        }

        public void Release(ObstacleCtrl obstacle)
        {
            obstacle.isUsed = false;
            obstacle.gameObject.SetActive(false);
        }
    }
}
