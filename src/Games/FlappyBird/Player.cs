using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Derives from GenericSingleton, which accesses a single shared Player.
    /// </summary>
    public class Player : GenericSingleton<Player>
    {
        public float Force;

        internal Rigidbody2D rb;

        internal SpriteRenderer SpriteRenderer;

        public Sprite[] Sprites;

        /// <summary>
        /// Hidden from the Inspector but still public and serialized.
        /// </summary>
        [HideInInspector] 
        public bool IsCollidedWithObstacle;

        private int SpriteIndex;

        private float gravityScale;

        public bool SoundBtnStatus;

        [SerializeField] private AudioClip jumpClip;

        private bool spacePressed;

        public GameService gameService;

        /// <summary>
        /// Overrides the singleton base Awake.
        /// </summary>
        public override void Awake()
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void Jump()
        {
        }

        private void RotatePlayer(float angle)
        {
        }

        internal void AnimatonSprites()
        {
        }

        /// <summary>
        /// Receives the sound toggle state; SoundBtnStatus is public and can also be set directly.
        /// </summary>
        public void SoundBtnClickStatus(bool status)
        {
        }
    }
}
