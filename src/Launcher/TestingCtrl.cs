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
        /// Always returns an empty scene name and the fixed game key below, whatever gameName or
        /// launchData hold.
        /// </summary>
        public void GetGameDetails(out string sceneName, out string gameKey)
        {
            sceneName = "";
            gameKey = "Patten31";
        }

    }
}
