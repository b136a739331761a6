using UnityEngine;

namespace Spaceninja
{
    public partial class SpaceGameManager
    {
        /// <summary>
        /// Builds the spaceship data from the settings: ship 0 is red, 1 green, 2 blue, and each
        /// flies at the horizontal speed of its colour.
        /// </summary>
        private void SetUpSpaceShips()
        {
            spaceshipMgr = FindObjectOfType<SpaceShipManager>();
            Vector3 speeds = new Vector3(SettingsManager.Instance.HSpeedOfRed, SettingsManager.Instance.HSpeedOfGreen, SettingsManager.Instance.HSpeedOfBlue);
            for (int i = 0; i < spaceshipMgr.spaceshipsData.Length; i++)
                spaceshipMgr.spaceshipsData[i].speed = speeds[i % 3];
        }
    }
}
