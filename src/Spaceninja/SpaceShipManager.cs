using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Manages all spaceship object instantiation and configuration
    /// </summary>
    public class SpaceShipManager : MonoBehaviour
    {
        /// <summary>
        /// Must hold at least one entry; indexing an empty array throws.
        /// </summary>
        public SpaceShipData[] spaceshipsData; // Saved data for spaceship
        /// <summary>
        /// Update overwrites it every frame, so the ship spawned is a random entry, not red.
        /// </summary>
        private int currentSpaceShipIndex = 0; // Default to red spaceship
        private GameObject newSpaceShip;
        /// <summary>
        /// Public reference, shared with the countdown in SpaceGameManager; not serialized, so
        /// it is made here.
        /// </summary>
        public GameService gameService = new GameService();

        /// <summary>
        /// Called at the start
        /// </summary>
        void Start()
        {
            // Spawns once at start; later spawns come from the respawn countdown.
            SpawnStart();
        }

        public void SpawnStart()
        {
            SpawnSpaceShip();
        }

        /// <summary>
        /// Called per frame update
        /// </summary>
        void Update()
        {   
            // Random.Range with ints excludes the upper bound, giving 0 to Length - 1.
            currentSpaceShipIndex = Random.Range(0, spaceshipsData.Length);                        
        }

        /// <summary>
        /// Creates a new spaceship based of the stored data
        /// </summary>
        private void SpawnSpaceShip()
        {
            // GET SPACESHIP DATA
            SpaceShipData spaceshipData = spaceshipsData[currentSpaceShipIndex];

            // INSTANTIATE SPACESHIP GAME OBJECT, set position and size
            GameObject spaceShip = Instantiate(spaceshipData.gameObject, transform.position, Quaternion.identity);
            // Forces unit scale whatever the prefab's own scale.
            spaceShip.transform.localScale = new Vector3(1, 1, 1);
            // The ship in play is the one the game hides when it is lost.
            SpaceGameManager.Instance.spaceShip = spaceShip;

            // SET OTHER PARAMETERS FOR SPACESHIP
            spaceShip.GetComponent<SpaceShipController>().SetSpaceShipSpeed(spaceshipData.speed);
            // Assumes the prefab has a SpaceShipController.
            spaceShip.GetComponent<SpaceShipController>().SetSpaceShipColor(spaceshipData.color);

            // Gets the value of the different respective colors from the Settings Popup inp field
            if (SettingsManager.Instance != null)
            {
                // Passes settings speed triples and scales to SetBlobColor; needs a
                // SpaceBlobController on the prefab.
                spaceShip.GetComponent<SpaceBlobController>().SetBlobColor(
                new Vector3(SettingsManager.Instance.VSpeedOfRed, SettingsManager.Instance.VSpeedOfGreen, SettingsManager.Instance.VSpeedOfBlue),
                new Vector3(SettingsManager.Instance.HSpeedOfRed, SettingsManager.Instance.HSpeedOfGreen, SettingsManager.Instance.HSpeedOfBlue),
                new Vector3(SettingsManager.Instance.ScaleOfRed, SettingsManager.Instance.ScaleOfGreen, SettingsManager.Instance.ScaleOfBlue)
                );
            }
        }
    }
}
