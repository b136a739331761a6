using System.Collections.Generic;
using UnityEngine;

namespace Games.Core
{
    /// <summary>
    /// The how-to-play pages: the page shown and the panel that slides them.
    /// </summary>
    public class HowToPlayGrid : MonoBehaviour
    {
        public static HowToPlayGrid instance;
        public int currentItemNumber;
        public List<GameObject> InstructionImageList;
        public GameObject panel;

        private void Awake()
        {
            instance = this;
        }
    }
}
