using UnityEngine;

namespace Games.FlappyBird
{
    public class MoveGround : MonoBehaviour
    {
        /// <summary>
        /// Set per instance in the Inspector.
        /// </summary>
        [SerializeField] private bool isleftofset;

        private MeshRenderer meshRenderer;

        private void Awake()
        {
        }

        private void Update()
        {
        }
    }
}
