using UnityEngine;

namespace Games.FlappyBird
{
    public class GroundObstacle : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the Inspector; the trigger handler has no body.
        /// </summary>
        public GameOverCtrl gameOverCtrl;

        private void OnTriggerEnter2D(Collider2D collision)
        {
        }
    }
}
