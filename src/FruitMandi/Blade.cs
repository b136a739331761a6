using System.Collections.Generic;
using UnityEngine;
using FruitMandi.PlatformCommunication;
using UnityEngine.SceneManagement;
using Games;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

namespace FruitMandi
{
    public class Blade : MonoBehaviour
    {
        private void Start()
        {
        }

        private void Update()
        {
        }

        public void UpdateCut()
        {
        }

        public void StartCutting()
        {
        }

        private void StopCutting()
        {
        }

        /// <summary>
        /// Unity calls this when another 2D collider overlaps this object's trigger collider.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D target)
        {
        }

        /// <summary>
        /// Takes an ObscuredInt so the amount stays in the Anti-Cheat Toolkit's obscured form while
        /// it is passed around.
        /// </summary>
        private void FC_AddScore(ObscuredInt val)
        {
        }

        private void FC_RemoveScore(ObscuredInt val)
        {
        }

        private void removeCol()
        {
        }

        private void GetGameOver()
        {
        }

        private void enableHascollide()
        {
        }

        public FruitSpawner FruitSpawner;

        public GameObject bladeTrailPrefab;

        public float minCuttingVelocity;

        /// <summary>
        /// Static, so every Blade instance shares one cutting flag.
        /// </summary>
        public static bool isCutting;

        /// <summary>
        /// Static, so the count is shared across all Blade instances and lasts until something
        /// resets it.
        /// </summary>
        public static int BombCollission;

        private Vector2 previousPosition;

        private Vector2 newPosition;

        private GameObject currentBladeTrail;

        public GameObject blast;

        public GameObject splash;

        private Rigidbody2D rb;

        private Camera cam;

        private CircleCollider2D circleCollider;

        public AudioClip chop;

        public AudioClip bomb;

        public AudioClip dFruit;

        public GameObject ComboObj;

        public Sprite[] ComboSprite;

        public Text Practice_Score;

        public GameObject ScoreDrecement;

        public bool isLifesLeft;

        private GameService gameService;

        private Vector2 firstPressPos;

        private Vector2 secondPressPos;

        private Vector2 currentSwipe;

        private bool hasCollide;

        private GameObject col2d;

        private Vector3 colPos;

        public int UnchoppedTimeOut;

        /// <summary>
        /// ObscuredInt keeps the score obscured in memory, which makes simple memory scanning
        /// harder.
        /// </summary>
        private ObscuredInt myscore;

        public List<Collider2D> Fruit_colliders;

        public bool isfruitchopped;
    }
}
