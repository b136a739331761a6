using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// The run's sounds (effects and the coin pickup, while the menu's Sound setting is on) and the
    /// shop's submitted purchases.
    /// </summary>
    public class GamePlayController : MonoBehaviour
    {
        public static GamePlayController instance;

        public AudioSource audioSource;

        public AudioClip coinSound;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// "Sound" 0 (or unset) is on, as the main menu shows it.
        /// </summary>
        public bool IsSoundOn()
        {
            return PlayerPrefs.GetInt("Sound", 0) == 0;
        }

        /// <summary>
        /// Plays the clip of the object's PlayParticle.
        /// </summary>
        public void PlaySound(GameObject go)
        {
            PlayParticle particle = go.GetComponent<PlayParticle>();
            if (particle && particle.IsPlay())
                audioSource.PlayOneShot(particle.audioPlay);
        }

        public void PlayingCoins()
        {
            if (IsSoundOn())
                audioSource.PlayOneShot(coinSound);
        }

        /// <summary>
        /// The power-ups sold for coins go to the menu's purchase (Mainmenu.price index 0 speed,
        /// 1 magnet); other ids have nothing to buy here.
        /// </summary>
        public void StartLoadAssets(ButtonSubmit submit)
        {
            if (submit.nameobj == "IDButtonSpeed")
                Mainmenu.instant.Action_ItemSelection(0);
            else if (submit.nameobj == "IDButtonGun")
                Mainmenu.instant.Action_ItemSelection(1);
        }
    }
}
