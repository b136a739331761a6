/*
 * Holds the round state shared by Blade, the spawner and the controllers: a static instance set in
 * Awake, the started flag, the score, and a static life count shown by the life images. Because
 * Awake runs before any Start, other scripts can use instance from their Start methods.
 */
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
            CreateInstance();
        }

        private void Start()
        {
            InitializeGameplayController();
        }

        private void CreateInstance()
        {
            instance = this;
        }

        /// <summary>
        /// A new round: a full set of lives, each life image filled.
        /// </summary>
        private void InitializeGameplayController()
        {
            // The round's lives equal the number of life images, so the static constructor's 3
            // lasts only until this Start runs.
            life = lifeImgs.Length;
            foreach (Image img in lifeImgs)
                img.sprite = fillLife;
            foreach (Image img in OpponentLifeImgs)
                img.sprite = fillLife;
        }

        static GameManager()
        {
            life = 3;
        }

        public static GameManager instance;

        public bool hasLevelStarted;

        public int playerScore;

        public static int life;

        public Image[] lifeImgs;

        public Image[] OpponentLifeImgs;

        public Sprite fillLife;

        public Sprite nolife;
    }
}
