/*
 * Turns a held press into a slicing blade and scores what it hits. While a press is held, the
 * blade's rigidbody follows the pointer, and its trigger collider is on only when that frame's
 * speed is above minCuttingVelocity. A bomb hit costs score and a life, and then either pauses the
 * spawner for a second or ends the round. A fruit hit adds the fruit's MyScore, logs a chop and
 * joins the combo list, which removeCol clears half a second after release. The score is kept here
 * as an ObscuredInt and copied to GameManager.instance.playerScore, which the spawner's score
 * coroutine shows on screen. Nothing runs until GameManager.instance.hasLevelStarted is true.
 */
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
            cam = Camera.main;
            rb = GetComponent<Rigidbody2D>();
            circleCollider = GetComponent<CircleCollider2D>();
            // The collider starts off, so nothing is cut until a press is followed by a fast
            // enough move.
            circleCollider.enabled = false;
            gameService = new GameService();
            // A new round: the shared flag and count start again.
            myscore = 0;
            // These two are static, so without this reset they would keep their values from an
            // earlier round.
            BombCollission = 0;
            isCutting = false;
            isLifesLeft = true;
        }

        /// <summary>
        /// A press (mouse or touch) starts a cut, the release ends it; while cutting the blade follows.
        /// </summary>
        private void Update()
        {
            if (!GameManager.instance.hasLevelStarted)
                return;
            // Touch wins over the mouse, and only the first touch is read. Moved and Stationary
            // phases change nothing here; UpdateCut below keeps following the pointer.
            if (Input.touchCount > 0)
            {
                TouchPhase phase = Input.GetTouch(0).phase;
                if (phase == TouchPhase.Began)
                    StartCutting();
                else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
                    StopCutting();
            }
            else if (Input.GetMouseButtonDown(0))
                StartCutting();
            else if (Input.GetMouseButtonUp(0))
                StopCutting();
            if (isCutting)
                UpdateCut();
        }

        private Vector3 PointerPosition => Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;

        /// <summary>
        /// The blade cuts only while it moves faster than minCuttingVelocity.
        /// </summary>
        public void UpdateCut()
        {
            newPosition = cam.ScreenToWorldPoint(PointerPosition);
            rb.MovePosition(newPosition);
            // Both positions are Vector2, so z is dropped and speed is in world units per second.
            // For example, 0.2 units in 0.02 s gives 10, which turns the collider on if
            // minCuttingVelocity is 5.
            float velocity = (newPosition - previousPosition).magnitude / Time.deltaTime;
            circleCollider.enabled = velocity > minCuttingVelocity;
            previousPosition = newPosition;
        }

        public void StartCutting()
        {
            isCutting = true;
            // Speed is measured from the press point, not from where the last swipe ended, so the
            // first frame does not show a false jump.
            previousPosition = cam.ScreenToWorldPoint(PointerPosition);
            rb.MovePosition(previousPosition);
            // The trail is parented to the blade so it follows the cut.
            currentBladeTrail = Instantiate(bladeTrailPrefab, transform);
            circleCollider.enabled = false;
        }

        private void StopCutting()
        {
            isCutting = false;
            if (currentBladeTrail != null)
            {
                // Unparented so the trail stays where the swipe ended instead of jumping with the
                // next press; it is destroyed 2 s later.
                currentBladeTrail.transform.SetParent(null);
                Destroy(currentBladeTrail, 2f);
            }
            circleCollider.enabled = false;
            // Invoke finds the method by name, so renaming removeCol silently stops the combo
            // reset.
            Invoke("removeCol", 0.5f);
        }

        private void OnTriggerEnter2D(Collider2D target)
        {
            // colPos is also where FC_RemoveScore places the minus-score popup.
            colPos = target.transform.position;
            AudioSource audioSource = GetComponent<AudioSource>();
            if (target.CompareTag("Bomb"))
            {
                // One bomb hit at a time: the next counts after enableHascollide.
                if (hasCollide)
                    return;
                hasCollide = true;
                hitBomb = target.gameObject;
                // Bomb hits are accepted again after 0.5 s.
                Invoke("enableHascollide", 0.5f);
                audioSource.PlayOneShot(bomb);
                Instantiate(blast, colPos, Quaternion.identity);
                Destroy(hitBomb);
                BombCollission++;
                FC_RemoveScore(FruitSpawner.scoreToRemoveForBomb);
                GameManager.life--;
                // life is decremented first, so the image at the new count is emptied: with 3
                // lives, the first bomb blanks lifeImgs[2].
                GameManager.instance.lifeImgs[GameManager.life].sprite = GameManager.instance.nolife;
                gameService.LogsCtrl.WriteLog(GameLogType.Chop, chopped: Chop.Bomb);
                isLifesLeft = GameManager.life > 0;
                if (!isLifesLeft)
                    GetGameOver();
                else
                {
                    // StopSpawning also stops the score display coroutine; startAgain restarts all
                    // three spawner coroutines 1 s later.
                    FruitSpawner.StopSpawning();
                    FruitSpawner.Invoke("startAgain", 1f);
                }
                return;
            }
            // Objects with no FruitCtrl and no Bomb tag are ignored.
            FruitCtrl fruitCtrl = target.GetComponent<FruitCtrl>();
            if (fruitCtrl == null)
                return;
            audioSource.PlayOneShot(target.CompareTag("PowerUp") ? dFruit : chop);
            Destroy(Instantiate(splash, colPos, Quaternion.identity), 1f);
            FC_AddScore(fruitCtrl.MyScore);
            gameService.LogsCtrl.WriteLog(GameLogType.Chop, chopped: Chop.Fruit);
            // Two or more fruits in one swipe show the combo of that size.
            Fruit_colliders.Add(target);
            if (Fruit_colliders.Count > 1)
            {
                // Sprite index is the combo size minus 2, capped at the last sprite: 2 fruits give
                // sprite 0, 3 give sprite 1, and with 3 sprites, 6 fruits give min(4, 2) = 2.
                ComboObj.GetComponent<Image>().sprite = ComboSprite[Mathf.Min(Fruit_colliders.Count - 2, ComboSprite.Length - 1)];
                ComboObj.SetActive(true);
            }
        }

        private void FC_AddScore(ObscuredInt val)
        {
            int prevScore = myscore;
            myscore += val;
            GameManager.instance.playerScore = myscore;
            gameService.LogsCtrl.WriteLog(GameLogType.ScoreUpdate, prevScore: prevScore.ToString(), currScore: myscore.ToString());
        }

        private void FC_RemoveScore(ObscuredInt val)
        {
            int prevScore = myscore;
            // The score is not floored, so 5 minus 10 gives -5.
            myscore -= val;
            GameManager.instance.playerScore = myscore;
            GameObject shown = Instantiate(ScoreDrecement, colPos, Quaternion.identity);
            shown.GetComponent<Text>().text = "-" + val;
            Destroy(shown, 1f);
            gameService.LogsCtrl.WriteLog(GameLogType.ScoreUpdate, prevScore: prevScore.ToString(), currScore: myscore.ToString());
        }

        private void removeCol()
        {
            Fruit_colliders.Clear();
            ComboObj.SetActive(false);
        }

        /// <summary>
        /// Ends the round once: spawning and cutting stop and the end panel shows the score.
        /// </summary>
        private void GetGameOver()
        {
            // Makes the call effective once per round: the spawner timer sends GetGameOver, and so
            // can a last bomb, but only the first call passes.
            if (!GameManager.instance.hasLevelStarted)
                return;
            GameManager.instance.hasLevelStarted = false;
            StopCutting();
            FruitSpawner.StopSpawning();
            FindObjectOfType<GameEndCtrl>().GameOver(myscore);
        }

        private void enableHascollide()
        {
            hasCollide = false;
        }

        /// <summary>
        /// Paused and restarted on bomb hits, stopped at game over; it also supplies
        /// scoreToRemoveForBomb.
        /// </summary>
        public FruitSpawner FruitSpawner;

        public GameObject bladeTrailPrefab;

        /// <summary>
        /// Threshold in world units per second, compared in UpdateCut.
        /// </summary>
        public float minCuttingVelocity;

        public static bool isCutting;

        /// <summary>
        /// Bombs hit this round, reset in Start.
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

        /// <summary>
        /// Indexed by combo size minus 2.
        /// </summary>
        public Sprite[] ComboSprite;

        public Text Practice_Score;

        /// <summary>
        /// Must carry a Text component, which shows "-" and the removed amount.
        /// </summary>
        public GameObject ScoreDrecement;

        public bool isLifesLeft;

        private GameService gameService;

        private Vector2 firstPressPos;

        private Vector2 secondPressPos;

        private Vector2 currentSwipe;

        /// <summary>
        /// True for 0.5 s after a bomb hit, so one bomb is counted only once.
        /// </summary>
        private bool hasCollide;

        private GameObject hitBomb;

        private Vector3 colPos;

        public int UnchoppedTimeOut;

        private ObscuredInt myscore;

        /// <summary>
        /// Fruits hit since the last release, cleared by removeCol.
        /// </summary>
        public List<Collider2D> Fruit_colliders;

        public bool isfruitchopped;
    }
}
