using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
    /// <summary>
    /// Manages the game state
    /// </summary>
    public partial class SpaceGameManager : MonoBehaviour
    {
        /// <summary>
        /// Ship shown and hidden by the respawn flow.
        /// </summary>
        public GameObject spaceShip;
        public GameObject gameOverScreen;

        // Item for normal defabult gameplay and space ninja cheat code item
        public GameObject blob;
        public GameObject cheatCodeObject;

        // Whether a gameOver has been called
        public bool isGameOver;

        // Whether cheat code has been called
        public bool isCheatCodeOn;

        /// <summary>
        /// Also used as the respawn countdown label.
        /// </summary>
        public Text AliensToSpawnText;
        public Text HumansToSpawnText;
        public TextMeshProUGUI GameOverScore; // Ui on Game over page

        /// <summary>
        /// Set from the scene object in Awake; without one Instance creates an unattached
        /// placeholder.
        /// </summary>
        private static SpaceGameManager instance;
        private SpaceShipManager spaceshipMgr;

        // Speed added to each alien at every speed-up
        private int incrementalValue = 1;
        /// <summary>
        /// Next score at which spawning speeds up; grows by 200 each time, e.g. 200, 400, 600.
        /// </summary>
        private int nextSpeedUpScore = 200;

        public static SpaceGameManager Instance // Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new SpaceGameManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Called at the start of the game
        /// </summary>
        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Sets up the round of this (freshly loaded) scene.
        /// </summary>
        void Start()
        {
            // CONSTRUCT SPACESHIP DATA WHICH CONTAINS ALL VALUES OF SPACESHIP
            SetUpSpaceShips();

            ScoreManager.Instance.gameOverCtrl = FindObjectOfType<GameOverCtrl>();
            // Throws when no GameOverCtrl is found.
            ScoreManager.Instance.gameOverCtrl.HideGameOverScreen();

            // Arguments are passed to PlayBGM as they stand.
            AudioEffectsController.Instance.PlayBGM(1, true);
        }

        /// <summary>
        /// Called per frame update
        /// </summary>
        void Update()
        {
            // INCREASE SPAWN RATE AFTER SCORE REACHES EVERY 200 POINTS
            if (ScoreManager.Instance.score >= nextSpeedUpScore)
            {
                // Assumes a HumanSpawner exists in the scene; FindObjectOfType finds only active
                // ones, so if none is found this throws.
                HumanSpawner humanSpawner = FindObjectOfType<HumanSpawner>();
                // Compounding 5% cut, e.g. 2 s becomes 1.9 then 1.805.
                humanSpawner.spawnInterval *= 0.95f; // reduce 5%

                // Get all game objects with the tag "AI CraftObject" == Alien space crafts
                GameObject[] gameObjectsAI = GameObject.FindGameObjectsWithTag("AI CraftObject");
                // Only aliens present now get the speed increment; later spawns do not.
                foreach (GameObject gameObject in gameObjectsAI)
                {
                    // Objects with this tag must carry AlienCraftController or the next call
                    // throws.
                    AlienCraftController alienCraftController = gameObject.GetComponent<AlienCraftController>();
                    alienCraftController.SetIncrementalSpeedValue(incrementalValue, incrementalValue, incrementalValue);
                }

                // Checked once per frame, so a large score jump applies one step per frame until
                // the threshold passes it.
                nextSpeedUpScore += 200;
            }
        }

        
        /// <summary>
        /// Restart the game: the reloaded scene sets up its round in Start
        /// </summary>
        public void Restart()
        {
            // Get scene information 
            UnityEngine.SceneManagement.Scene currentScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

            // Reload current scene
            UnityEngine.SceneManagement.SceneManager.LoadScene(currentScene.name);
        }

        // This method will Spawn a new spaceship the one just deleted
        public void ActivateSpaceShip()
        {
            // Reuses the existing ship object instead of creating one.
            spaceShip.SetActive(true);
        }

        // This method will Remove the current spaceship and call spaceship manager class to create a new spaceship
        public void DeactivateSpaceShip()
        {
            // Hides the ship, then respawns after a 5-second countdown.
            spaceShip.SetActive(false);
            // The coroutine runs on this object, so it stops if this object is disabled or
            // destroyed.
            StartCoroutine(CountdownTimer(5, AliensToSpawnText));
        }


        /// <summary>
        /// Call coroutine to pause
        /// </summary>
        /// <param name="timerEnd"></param>
        /// <returns></returns>
        private IEnumerator CountdownTimer(int timerEnd, Text countdownText)
        {
            // spaceshipMgr is the scene's, found by SetUpSpaceShips in Start.
            spaceshipMgr.gameService.Ninja_AttackOfTheLazyDead_Countdown(timerEnd);

            // Timer before next spawn
            while (timerEnd > 0)
            {
                // Post-decrement shows 5 down to 1, one second each, then exits at 0.
                countdownText.text = $"You respawn in: {timerEnd--}s";
                yield return new WaitForSeconds(1f);
            }

            // Rebuilds ship data before a new ship spawns in place of the hidden one.
            Destroy(spaceShip);
            SetUpSpaceShips();
            spaceshipMgr.SpawnStart();
        }
    }
}
