using UnityEngine;

namespace Games.FlappyBird
{
    public class GroundObstacle : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the Inspector.
        /// </summary>
        public GameOverCtrl gameOverCtrl;

        /// <summary>
        /// The bird hitting the ground in a running game ends it.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (!GameManager.instance.gamePaused)
                StartCoroutine(gameOverCtrl.OnPlayerHitGround(0f));
        }
    }
}
