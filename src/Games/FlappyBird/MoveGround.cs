/*
 * Scrolls a mesh's texture sideways at the current level's ground speed, so the ground seems to
 * move while the object stays put.
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public class MoveGround : MonoBehaviour
    {
        /// <summary>
        /// True scrolls the offset negatively.
        /// </summary>
        [SerializeField] private bool isleftofset;

        private MeshRenderer meshRenderer;

        private void Awake()
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }

        /// <summary>
        /// Scrolls the texture while the run goes.
        /// </summary>
        private void Update()
        {
            // Scaling by deltaTime keeps the scroll frame-rate independent.
            if (!GameManager.instance.gamePaused)
                meshRenderer.material.mainTextureOffset += Vector2.right * (isleftofset ? -1f : 1f) * DifficultyCtrl.CurrentLevelInfo.GroundImageSpeed * Time.deltaTime;
        }
    }
}
