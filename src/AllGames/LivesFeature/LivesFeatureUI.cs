using UnityEngine;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// The lives UI shown over a game: the buy-lives popup and the game's coins and lives.
    /// </summary>
    public class LivesFeatureUI : MonoBehaviour
    {
        public static LivesFeatureUI instance;

        [SerializeField]
        private GameObject buyLivesPopUp;

        [SerializeField]
        private GameObject coinsAndLives;

        /// <summary>
        /// Set while a lives button press is being handled.
        /// </summary>
        public bool IsLivesClick { get; set; }

        private void Awake()
        {
            instance = this;
        }

        public void CloseBuyLivesPopUp()
        {
            buyLivesPopUp.SetActive(false);
        }

        public void HideCoinsAndLivesOfGame()
        {
            coinsAndLives.SetActive(false);
        }

        /// <summary>
        /// After a purchase the whole lives UI closes.
        /// </summary>
        public void DisablLivesUI()
        {
            CloseBuyLivesPopUp();
            gameObject.SetActive(false);
        }
    }
}
