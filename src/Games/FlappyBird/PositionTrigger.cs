using UnityEngine;

namespace Games.FlappyBird
{
    public class PositionTrigger : MonoBehaviour
    {
        [SerializeField] private ObstacleCtrl obstacleCtrl;

        public GameObject currentDotGo;

        public AudioClip ScoreSound;

        /// <summary>
        /// Point stored for GetPassingPoint.
        /// </summary>
        private Vector2 collisionPoint;

        private void OnTriggerEnter2D(Collider2D other)
        {
        }

        /// <summary>
        /// Returns the zero vector, not a recorded point.
        /// </summary>
        public Vector2 GetPassingPoint()
        {
            return default(Vector2);
        }
    }
}
