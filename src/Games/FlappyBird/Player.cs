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

        private bool jumpPressed;

        public GameService gameService;

        /// <summary>
        /// Overrides the singleton base Awake, which sets Instance. The bird hangs in the air until
        /// its first flap.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            rb = GetComponent<Rigidbody2D>();
            SpriteRenderer = GetComponent<SpriteRenderer>();
            gravityScale = rb.gravityScale;
            rb.gravityScale = 0;
        }

        /// <summary>
        /// The wings beat all the time.
        /// </summary>
        private void Start()
        {
            SoundBtnStatus = PersistentData.isSoundOn;
            InvokeRepeating(nameof(AnimatonSprites), 0.1f, 0.1f);
        }

        /// <summary>
        /// While the run goes, a tap, a click or Space flaps; the bird tilts with its speed.
        /// </summary>
        private void Update()
        {
            if (GameManager.instance.gamePaused)
                return;
            jumpPressed = Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)
                || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
            if (jumpPressed)
                Jump();
            RotatePlayer(rb.velocity.y * 5f);
        }

        /// <summary>
        /// Gravity (the level's share of it) pulls from the first flap on.
        /// </summary>
        private void Jump()
        {
            rb.gravityScale = gravityScale * DifficultyCtrl.CurrentLevelInfo.PlayerGravityScale;
            rb.velocity = Vector2.up * Force;
            if (SoundBtnStatus)
                Constants.SoundFX.PlayClip(jumpClip);
        }

        /// <summary>
        /// Nose up by at most 30 degrees, down by at most 90.
        /// </summary>
        private void RotatePlayer(float angle)
        {
            rb.rotation = Mathf.Clamp(angle, -90f, 30f);
        }

        internal void AnimatonSprites()
        {
            SpriteIndex = (SpriteIndex + 1) % Sprites.Length;
            SpriteRenderer.sprite = Sprites[SpriteIndex];
        }

        /// <summary>
        /// Receives the sound toggle state; SoundBtnStatus is public and can also be set directly.
        /// </summary>
        public void SoundBtnClickStatus(bool status)
        {
            SoundBtnStatus = status;
        }
    }
}
