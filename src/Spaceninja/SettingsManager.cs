using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
    /// <summary>
    /// Manages game settings and values
    /// </summary>
    public class SettingsManager : MonoBehaviour
    {
        /// <summary>
        /// The scene object, set in Awake.
        /// </summary>
        private static SettingsManager instance; // Singleton instance
        public GameObject GameSettingsPopup; // UI element to change values in game

        public static SettingsManager Instance // Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new SettingsManager();
                }

                return instance;
            }
        }

        // Creates space to field values
        public float SpawnRateAliens;
        /// <summary>
        /// Used as the human spawn interval in seconds, and passed to the how-to-play service.
        /// </summary>
        public float SpawnRateHumans;
        public float WidthOfAlienSpawn;
        public float WidthOfHumanSpawn;
        /// <summary>
        /// Scales, horizontal and vertical speeds come in red, green and blue triples, always
        /// passed in that order.
        /// </summary>
        public float ScaleOfBlue;
        public float ScaleOfGreen;
        public float ScaleOfRed;
        public float HSpeedOfBlue;
        public float HSpeedOfGreen;
        public float HSpeedOfRed;
        public float VSpeedOfBlue;
        public float VSpeedOfGreen;
        public float VSpeedOfRed;

        // Serialized field to link UI w code
        [SerializeField] private InputField InputSpawnRateAliens;
        [SerializeField] private InputField InputSpawnRateHumans;
        [SerializeField] private InputField InputWidthOfAlienSpawn;
        [SerializeField] private InputField InputWidthOfHumanSpawn;
        [SerializeField] private InputField InputScaleOfBlue;
        [SerializeField] private InputField InputScaleOfGreen;
        [SerializeField] private InputField InputScaleOfRed;
        [SerializeField] private InputField InputHSpeedOfBlue;
        [SerializeField] private InputField InputHSpeedOfGreen;
        [SerializeField] private InputField InputHSpeedOfRed;
        [SerializeField] private InputField InputVSpeedOfBlue;
        [SerializeField] private InputField InputVSpeedOfGreen;
        [SerializeField] private InputField InputVSpeedOfRed;

        /// <summary>
        /// Called during initialization
        /// </summary>
        private void Awake()
        {
            instance = this;
            // Set the starting values for all settings
            SpawnRateAliens = 0.7f; 
            // Default human interval: 2 seconds.
            SpawnRateHumans = 2f; 
            WidthOfAlienSpawn = 30;
            WidthOfHumanSpawn = 30;
            ScaleOfBlue = 100;
            ScaleOfGreen = 100;
            ScaleOfRed = 100;
            HSpeedOfBlue = 2;
            HSpeedOfGreen = 2.5f;
            HSpeedOfRed = 4;
            VSpeedOfBlue = 1;
            // Negative vertical defaults give green and red crafts the opposite direction to blue.
            VSpeedOfGreen = -1;
            VSpeedOfRed = -2;
        }

        /// <summary>
        /// Saves settings filled in by user
        /// </summary>
        public void SaveSettings()
        {
            // Retrieve and store the values from the user input and game object
            SpawnRateAliens = Parse(InputSpawnRateAliens, SpawnRateAliens);
            // Empty or non-numeric text keeps that setting's value.
            SpawnRateHumans = Parse(InputSpawnRateHumans, SpawnRateHumans);
            // Parsing follows the current culture, so the decimal separator depends on device
            // locale.
            WidthOfAlienSpawn =  Parse(InputWidthOfAlienSpawn, WidthOfAlienSpawn);
            WidthOfHumanSpawn =  Parse(InputWidthOfHumanSpawn, WidthOfHumanSpawn);
            ScaleOfBlue  =  Parse(InputScaleOfBlue, ScaleOfBlue);
            ScaleOfGreen  =  Parse(InputScaleOfGreen, ScaleOfGreen);
            ScaleOfRed  =  Parse(InputScaleOfRed, ScaleOfRed);
            HSpeedOfBlue = Parse(InputHSpeedOfBlue, HSpeedOfBlue);
            HSpeedOfGreen = Parse(InputHSpeedOfGreen, HSpeedOfGreen);
            HSpeedOfRed = Parse(InputHSpeedOfRed, HSpeedOfRed);
            VSpeedOfBlue = Parse(InputVSpeedOfBlue, VSpeedOfBlue);
            VSpeedOfGreen = Parse(InputVSpeedOfGreen, VSpeedOfGreen);
            VSpeedOfRed = Parse(InputVSpeedOfRed, VSpeedOfRed);

            // Loop through all aliens
            AlienCraftController[] allAliens = FindObjectsOfType<AlienCraftController>();
            // Apply the vertical and horizontal speed and scale to each alien
            foreach (AlienCraftController alien in allAliens)
            {
                // Each alien gets all three colour values; the controller chooses which applies.
                alien.SetAlienVerticalSpeed(VSpeedOfRed, VSpeedOfGreen, VSpeedOfBlue);
                alien.SetAlienHorizontalSpeed(HSpeedOfRed, HSpeedOfGreen, HSpeedOfBlue);
                alien.SetAlienSize(ScaleOfRed, ScaleOfGreen, ScaleOfBlue);
            }

            // Update the horizontal and vertical speed on the human crafts
            HumanSpawner humanSpawner = FindObjectOfType<HumanSpawner>();
            // Human crafts get only blue speeds here.
            humanSpawner.UpdateCraftSpeeds(VSpeedOfBlue, HSpeedOfBlue);
        }


    
        private static float Parse(InputField input, float value) => float.TryParse(input.text, out float parsed) ? parsed : value;

        /// <summary>
        /// Closes the popup window when done
        /// </summary>
        public void CloseSettings()
        {
            // Entire popup screen is a child of SettingsManager Game Object which is originally inactive
            if(GameSettingsPopup != null)
                GameSettingsPopup.SetActive(false);
        }
    }
}
