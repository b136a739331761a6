/*
 * Scrolls a mesh's texture at its own public Speed, which does not follow the difficulty level.
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public class MovingObjects : MonoBehaviour
    {
        private MeshRenderer meshRenderer;

        public float Speed;

        private void Awake()
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }

        /// <summary>
        /// Scrolls the texture while the run goes.
        /// </summary>
        private void Update()
        {
            // Reading material gives this renderer its own material copy, so other objects that
            // share it do not scroll.
            if (!GameManager.instance.gamePaused)
                meshRenderer.material.mainTextureOffset += Vector2.right * Speed * Time.deltaTime;
        }
    }
}
