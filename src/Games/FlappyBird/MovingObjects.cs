using UnityEngine;

namespace Games.FlappyBird
{
    public class MovingObjects : MonoBehaviour
    {
        private MeshRenderer meshRenderer;

        /// <summary>
        /// Public so other code or the Inspector can set the scroll speed.
        /// </summary>
        public float Speed;

        private void Awake()
        {
        }

        private void Update()
        {
        }
    }
}
