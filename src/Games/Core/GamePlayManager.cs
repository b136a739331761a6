using System.Collections.Generic;
using UnityEngine;

namespace Games.Core
{
    /// <summary>
    /// Keeps one popup open at a time: opening one closes the others.
    /// </summary>
    public class GamePlayManager : MonoBehaviour
    {
        public static GamePlayManager Ins;
        public List<GameObject> popups;

        private void Awake()
        {
            Ins = this;
        }

        public void OpenPopupClose()
        {
            foreach (GameObject popup in popups)
                popup.SetActive(false);
        }
    }
}
