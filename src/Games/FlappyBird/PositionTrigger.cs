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

        /// <summary>
        /// Records where the bird entered the gap and marks it with the dot.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            collisionPoint = other.transform.position;
            currentDotGo.transform.position = collisionPoint;
            currentDotGo.SetActive(true);
            Constants.SoundFX.PlayClip(ScoreSound);
        }

        public Vector2 GetPassingPoint()
        {
            return collisionPoint;
        }
    }
}
