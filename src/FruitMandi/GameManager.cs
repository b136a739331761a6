using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;


namespace FruitMandi
{
    public class GameManager : MonoBehaviour
    {
        [HideInInspector]
        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void CreateInstance()
        {
        }

        private void InitializeGameplayController()
        {
        }

        /// <summary>
        /// The static constructor runs once, before the first use of GameManager.
        /// </summary>
        static GameManager()
        {
        }

        /// <summary>
        /// Static, so one reference is shared by all code using GameManager.instance.
        /// </summary>
        public static GameManager instance;

        public bool hasLevelStarted;

        public int playerScore;

        /// <summary>
        /// Static, so the life count is shared across instances and survives scene reloads until it
        /// is reset.
        /// </summary>
        public static int life;

        public Image[] lifeImgs;

        public Image[] OpponentLifeImgs;

        public Sprite fillLife;

        public Sprite nolife;
    }
}
