using System.Collections.Generic;
using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Responsible for spawning human crafts
    /// </summary>
    public class HumanSpawner : MonoBehaviour
    {
        // A list of human crafts that can be spawned
        public List<HumanCraft> humanCraftTypes;

        // Time interval between spawns in seconds
        public float spawnInterval = 2f;    // Adjust to make human craft spawn faster

        // Horizontal width of the area within which the human crafts will spawn
        public float spawnAreaWidth = 10f;

        // Object specifying spawn point
        public GameObject spawnGameobjPos;

        // Internal timer to keep track of time since last spawn
        private float timer = 0f;
        
        /// <summary>
        /// Called at the start
        /// </summary>
        void Start()
        {
            // Speeds and interval come from the settings once; the tuning popup
            // (UpdateCraftSpeeds) and the score speed-up change them later.
            if (SettingsManager.Instance != null)
                UpdateHumannCraftsFromGameData(new List<float>
                { SettingsManager.Instance.VSpeedOfRed,  SettingsManager.Instance.VSpeedOfGreen, SettingsManager.Instance.VSpeedOfBlue}, new List<float>
                { SettingsManager.Instance.HSpeedOfRed, SettingsManager.Instance.HSpeedOfGreen, SettingsManager.Instance.HSpeedOfBlue }, new List<float>
                { SettingsManager.Instance.SpawnRateHumans, SettingsManager.Instance.SpawnRateHumans });
        }

        /// <summary>
        /// Updates timer and spawns human crafts
        /// </summary>
        void Update()
        {
            // Increment the timer by the time elapsed since the last frame
            timer += Time.deltaTime;

            // Check if it's time to spawn a new human craft
            if (timer >= spawnInterval)
            {
                // Call the method to spawn a new human craft
                SpawnHumanCraft();

                // Reset the timer after spawning
                timer = 0f;
            }
        }

        /// <summary>
        /// Expects at least three entries in each speed list and two in the interval list; shorter
        /// lists throw when indexed.
        /// </summary>
        void UpdateHumannCraftsFromGameData(List<float> verticalSpeeds, List<float> horizontalSpeeds, List<float> humanSpawnInterval)
        {
            // Index 0 takes the red values, 1 green and 2 blue, matching the order the caller
            // builds its lists in.
            humanCraftTypes[0].verticalSpeed = verticalSpeeds[0];
            humanCraftTypes[0].horizontalSpeed = horizontalSpeeds[0];

            humanCraftTypes[1].verticalSpeed = verticalSpeeds[1];
            humanCraftTypes[1].horizontalSpeed = horizontalSpeeds[1];

            humanCraftTypes[2].verticalSpeed = verticalSpeeds[2];
            humanCraftTypes[2].horizontalSpeed = horizontalSpeeds[2];

            // Random.Range with floats is inclusive of both ends, e.g. 2 seconds for the caller's
            // (SpawnRateHumans, SpawnRateHumans) with the default of 2.
            spawnInterval =Random.Range(humanSpawnInterval[0], humanSpawnInterval[1]);
        }

        /// <summary>
        /// Spawns human crafts
        /// </summary>
        private void SpawnHumanCraft()
        {
            // Randomly select a human craft prefab
            int randomCraftIndex = Random.Range(0, humanCraftTypes.Count);

            // Store craft selected
            HumanCraft humanCraft = humanCraftTypes[randomCraftIndex];

            // Generate a random spawn position within the spawn area
            Vector3 spawnPosition = spawnGameobjPos.transform.position + Random.Range(-spawnAreaWidth / 2f, spawnAreaWidth / 2f) * Vector3.left;

            // Instantiate the selected human craft prefab
            GameObject spawnedHumanCraft = Instantiate(humanCraft.prefab, spawnPosition, Quaternion.identity);
            
            // Apply any specific settings for the spawned human craft
            spawnedHumanCraft.GetComponent<HumanCraftController>().SetHCVerticalSpeed(humanCraft.verticalSpeed);
            // Both calls assume the prefab carries a HumanCraftController; without one
            // GetComponent returns null and the call throws.
            spawnedHumanCraft.GetComponent<HumanCraftController>().SetHCHorizontalSpeed(humanCraft.horizontalSpeed);
        }

        /// <summary>
        /// Gives every craft type the same pair of speeds.
        /// </summary>
        public void UpdateCraftSpeeds(float updatedVerticalSpeed, float updatedHorizontalSpeed)
        {
            foreach (HumanCraft hc in humanCraftTypes)
            {
                hc.verticalSpeed = updatedVerticalSpeed;
                hc.horizontalSpeed = updatedHorizontalSpeed;
            }
        }

        /// <summary>
        /// Serializable so a list of these can be edited in the Inspector.
        /// </summary>
        [System.Serializable]
        public class HumanCraft
        {   
            // Prefab of the human craft
            public GameObject prefab;

            // Velocity of how fast the human craft moves vertically
            public float verticalSpeed;

            // Velocity of how fast the human craft moves horizontally
            public float horizontalSpeed;
        }
    }
}
