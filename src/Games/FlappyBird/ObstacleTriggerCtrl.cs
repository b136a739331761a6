using UnityEngine;

namespace Games.FlappyBird
{
    public class ObstacleTriggerCtrl : MonoBehaviour
    {
        /// <summary>
        /// Serialized private reference, so it must be wired in the Inspector.
        /// </summary>
        [SerializeField] private GameOverCtrl gameOver;

        private void Start()
        {
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
        }
    }
}
