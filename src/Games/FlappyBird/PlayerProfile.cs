/*
 * Opens or closes the profile menu from a static call, and refreshes the star count from
 * MFloat.AvailableStars each time.
 */
using TMPro;
using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// The player's profile menu, with the star balance.
    /// </summary>
    public class PlayerProfile : MonoBehaviour
    {
        private static PlayerProfile instance;

        public GameObject menu;
        public TextMeshProUGUI starsText;

        private void Awake()
        {
            instance = this;
        }

        public static void OpenOrCloseMenu(bool open)
        {
            // Awake must have set instance first, or this throws.
            instance.menu.SetActive(open);
            instance.starsText.text = MFloat.AvailableStars.Value.ToString();
        }
    }
}
