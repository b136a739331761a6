using UnityEngine;

namespace Games.Core
{
    /// <summary>
    /// The images in the player's language.
    /// </summary>
    public class LanguagedataManager : MonoBehaviour
    {
        public static LanguagedataManager instance;
        public Sprite[] TambolaIntro;

        private void Awake()
        {
            instance = this;
        }
    }
}
