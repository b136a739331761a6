using UnityEngine;

namespace Games.FlappyBird
{
    public class ObstacleTriggerCtrl : MonoBehaviour
    {
        /// <summary>
        /// Serialized private reference; a spawned pipe finds the scene's one at Start.
        /// </summary>
        [SerializeField] private GameOverCtrl gameOver;

        private void Start()
        {
            gameOver = FindObjectOfType<GameOverCtrl>();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            gameOver.PlayerDead();
        }
    }
}
