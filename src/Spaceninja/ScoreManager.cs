using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
    /// <summary>
    /// Manages score, earth alien status, life of players
    /// </summary>
    public class ScoreManager : MonoBehaviour
    {
        public Text scoreText; // Reference to the Text UI element displaying the score
        public int score = 0; // Current score
        public int aliensOnEarth; // Aliens on Earth Count
        public int aliensOnEarthThreshold; // Max Aliens on Earth Limit
        public int life; // Life left

        /// <summary>
        /// Public and set in Awake, so other code can also assign it directly.
        /// </summary>
        public static ScoreManager instance;

        /// <summary>
        /// Without a scene instance, this constructs a MonoBehaviour with new, which Unity does not
        /// attach to any GameObject.
        /// </summary>
        public static ScoreManager Instance // Singleton
        {
            get
            {
                if (instance == null)
                {
                    // Fields on such an instance are defaults, e.g. hearts and scoreText stay
                    // null.
                    instance = new ScoreManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Length sets the starting life count, so one heart per life.
        /// </summary>
        public GameObject[] hearts; // Array of heart objects to switch on/off
        public GameObject gameBackground; // Gradually intensify the error by adjusting the red colour
        public Image earthIcon; // Gradually grey out the earth icon
        public Image earthStatusBar; // Fill the bar according to the no. of aliens on earth

        public float splashDuration = 1.5f; // Duration of the particle effect
        private Coroutine splashCoroutine; // Reference to the coroutine playing the glitch effect
        private Coroutine scoreCoroutine; // The one coroutine stepping the score text
        public GameOverCtrl gameOverCtrl;

        private void Awake()
        {
            // Makes the scene object the singleton, replacing any earlier placeholder.
            instance = this;
        }

        /// <summary>
        /// Start runs after Awake, so SettingsManager's defaults are already set when the threshold
        /// is read.
        /// </summary>
        private void Start()
        {
            score = 0; // Initialize score
            life = hearts.Length;
            aliensOnEarth = 0;
            // Threshold scales with alien spawn rate, e.g. 0.7 * 30 = 21 escaped aliens cost one
            // life; the cast truncates, so 0.02 gives 0.
            aliensOnEarthThreshold = (int)(SettingsManager.Instance.SpawnRateAliens * 30);

            if (gameBackground != null)
            {   // Get the SpriteRenderer component
                SpriteRenderer spriteRenderer = gameBackground.GetComponent<SpriteRenderer>();

                // Check if the SpriteRenderer component exists
                if (spriteRenderer != null)
                {
                    // Push error colour to invisible
                    spriteRenderer.color = new Color(1, 0, 0, 0);
                }
            }
            // Writes "Score: 0" so KeepUpdatingScore can parse the number after the colon.
            UpdateScoreText(); // Update the Text UI element to display the initial score
        }

        public void ResetScore()
        {
            score = 0;
            UpdateScoreText();
        }

        /// <summary>
        /// Score changes at once; only the displayed text counts up, one point per tenth of a
        /// second.
        /// </summary>
        public void UpdateScore(int pointsToAdd = 0)
        {
            score += pointsToAdd;

            // One coroutine steps the text; a new call takes over from the running one.
            if (scoreCoroutine != null)
                StopCoroutine(scoreCoroutine);
            scoreCoroutine = StartCoroutine(KeepUpdatingScore());
        }

        /// <summary>
        /// Removes lifeReduced lives and hides one heart for each.
        /// </summary>
        public void UpdateLife(int lifeReduced = 0)
        {

            // UPDATE LIFE
            life -= lifeReduced;
            // With life reaching 0 this hides hearts[0], the last visible heart.
            for (int i = Mathf.Max(life, 0); i < Mathf.Min(life + lifeReduced, hearts.Length); i++)
                hearts[i].SetActive(false);

            // Calls game over once, when life runs out
            if (life <= 0 && !SpaceGameManager.Instance.isGameOver)
            {
                // Searches the scene each time because the field may be stale after a scene
                // reload.
                gameOverCtrl = FindObjectOfType<GameOverCtrl>();
                gameOverCtrl.UpdateGameOverScreen();
                gameOverCtrl.ShowGameOverScreen();
            }
            else if (life > 0)
                SpaceGameManager.Instance.DeactivateSpaceShip();
        }

        // Call this method to increase aliens on earth count
        public void AliensOnEarth(int aliensEscaped = 0)
        {
            // Escapes accumulate until the threshold, then one life is taken and the count
            // restarts at 0.
            aliensOnEarth += aliensEscaped;
            Logger.Log(GameLogType.GameState, $"aliensOnEarthThreashold: {aliensOnEarthThreshold}", this);
            UpdateAliensOnEarthSlider();

            // Uses >= so a batch that overshoots still costs only one life, and a threshold of 0
            // takes a life on every call.
            if (aliensOnEarth >= aliensOnEarthThreshold)
            {
                // Through the singleton rather than this, so the life loss applies to the
                // registered scene instance.
                ScoreManager.Instance.UpdateLife(1);
                aliensOnEarth = 0;
            }
        }

        // Method to update the UI elements
        private void UpdateScoreText()
        {
            // Saves the high score before the text changes, and only once the game is over.
            UpdateCurrentAndHighScore();

            // Update score
            scoreText.text = "Score: " + score;
        }

       // Method to gradually update the value of score text
        public IEnumerator KeepUpdatingScore()
        {
            // Parses the text after the first colon, so the label must keep exactly the "Score: n"
            // form; int.Parse accepts the leading space.
            int shown;
            while (score != (shown = int.Parse(scoreText.text.Split(':')[1])))
            {
                // Steps one point at a time, up or down, e.g. 0 to 50 takes about 5 seconds.
                scoreText.text = "Score: " + (shown + (score > shown ? 1 : -1));

                // WAIT FOR A SMALL DURATION BEFORE UPDATING ANOTHER STEP
                yield return new WaitForSeconds(0.1f);
            }
        }

        // Method to update the red error bar on top
        private void UpdateAliensOnEarthSlider()
        {
            // Update ENVIRONMENT BAR 
            if (earthStatusBar != null)
            {
                // Calculate the ration i.e. current % of total aliens on earth until threshold
                float newFillAmount = (float)aliensOnEarth / aliensOnEarthThreshold;

                // Set the fill amount to the new value
                earthStatusBar.fillAmount = newFillAmount;

                // UPDATE HUD
                UpdateEarthIconSaturation();
                // Alpha and saturation both use aliensOnEarth / aliensOnEarthThreshold, so both
                // scale with the same fraction.
                UpdateGameBackgroundAlpha();
            }
        }

        // Method to update background colour
        private void UpdateGameBackgroundAlpha()
        {
            // Check if the GameObject reference is set
            if (gameBackground != null)
            {
                // Get the SpriteRenderer component
                SpriteRenderer spriteRenderer = gameBackground.GetComponent<SpriteRenderer>();


                // Check if the SpriteRenderer component exists
                if (spriteRenderer != null)
                {
                    // Change the alpha
                    float newAlpha = ((float)aliensOnEarth / aliensOnEarthThreshold) * 0.5f;


                    // Red tint reaches at most half opacity when the count equals the threshold.
                    spriteRenderer.color = new Color(1, 0, 0, newAlpha);

                    // The splash starts when the count reaches the threshold.
                    if (aliensOnEarth >= aliensOnEarthThreshold)
                    {
                        Logger.Log(GameLogType.GameState, $"UpdateGameBackgroundAlpha: {aliensOnEarth}", this);

                        // The splash clears the tint after splashDuration seconds; a new one
                        // replaces a running one.
                        if (splashCoroutine != null)
                            StopCoroutine(splashCoroutine);
                        splashCoroutine = StartCoroutine(PlaySplashEffect(spriteRenderer));
                    }
                }
                else
                {
                    Logger.Log(GameLogType.GameState, "SpriteRenderer component not found on the GameObject.", this);
                }
            }
            else
            {
                Logger.Log(GameLogType.GameState, "GameObject reference is not set in the inspector.", this);
            }
        }

        // Method to update earth icon
        private void UpdateEarthIconSaturation()
        {
            // Check if the Image component is assigned
            if (earthIcon != null)
            {
                // Get the desaturation material from the Image component
                Material desaturationMaterial = earthIcon.material;

                // Modify the saturation value of the material
                float saturation = ((float)aliensOnEarth / aliensOnEarthThreshold);


                // Image.material returns the default UI material when none is assigned, so this
                // check rarely fails.
                if (desaturationMaterial != null)
                {
                    // Saturation goes from 0.75 with no aliens down to 0, where it stays.
                    desaturationMaterial.SetFloat("_Saturation", Mathf.Max(0f, 0.75f - saturation));
                }
            }
            else
            {
                Logger.Log(GameLogType.GameState, $"Image component not found", this);
            }
        }

        private IEnumerator PlaySplashEffect(SpriteRenderer spriteRenderer)
        {
            // Push the glitch colour to invisible after the splashDuration has reached
            yield return new WaitForSeconds(splashDuration);

            // Change the alpha
            spriteRenderer.color = new Color(1, 0, 0, 0);
        }

        /// <summary>
        /// Reads the game-over flag through SpaceGameManager.Instance, so that singleton must
        /// already be set.
        /// </summary>
        public void UpdateCurrentAndHighScore()
        {
            // Only update high_score when game is over
            if(SpaceGameManager.Instance.isGameOver == true)
            {
                // Retrieve the highest score from the local device
                int high_score = PlayerPrefs.GetInt(Games.Globals.highScorePlayerPrefKey);

                // PlayerPrefs.GetInt returns 0 when the key is missing, so the first positive
                // score is saved.
                if(score > high_score)
                {
                    // Update high_score
                    PlayerPrefs.SetInt(Games.Globals.highScorePlayerPrefKey, score);
                }
            }
        }
    }
}
