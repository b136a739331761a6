/*
 * Editor testing helper that, by reflection, reads the SceneNames and GameKeys constants whose
 * field name equals gameName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Tambola;

namespace Launcher
{
    public class TestingCtrl : MonoBehaviour
    {
        [Header("Used only for testing in editor to load Scene directly")]
        public GameName gameName;
        public TextAsset launchData;

        /// <summary>
        /// The scene name and game key of gameName.
        /// </summary>
        public void GetGameDetails(out string sceneName, out string gameKey)
        {
            // If either class has no field with that name, GetField returns null and the GetValue
            // call then throws.
            sceneName = (string)typeof(SceneNames).GetField(gameName.ToString()).GetValue(null);
            gameKey = (string)typeof(GameKeys).GetField(gameName.ToString()).GetValue(null);
        }

    }
}
