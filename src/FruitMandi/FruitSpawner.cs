using System.Collections;
using System.Collections.Generic;
using FruitMandi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FruitMandi
{
    public class FruitSpawner : MonoBehaviour
    {
        public void StartSpawning()
        {
            gameService = new GameService();
            groupThrowCount = 0;
            extraThrowCount = 0;
            startAgain();
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine.
        /// </summary>
        private IEnumerator keepUpdatingScore()
        {
            Text scoreText = bladeObj.GetComponent<Blade>().Practice_Score;
            while (true)
            {
                scoreText.text = GameManager.instance.playerScore.ToString();
                yield return null;
            }
        }

        /// <summary>
        /// The round timer: counts down while the level runs; at zero the round ends.
        /// </summary>
        private void Update()
        {
            if (!GameManager.instance.hasLevelStarted)
                return;
            timerDelay -= Time.deltaTime;
            timerText.text = Mathf.CeilToInt(Mathf.Max(timerDelay, 0f)).ToString();
            if (timerDelay <= 0f)
                bladeObj.SendMessage("GetGameOver");
        }

        public void StopSpawning()
        {
            StopAllCoroutines();
            CancelInvoke();
        }

        public void SpawnFruitGroups()
        {
            for (int i = 0; i < SpownerPoints.Length; i++)
                spawnF();
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine.
        /// </summary>
        private IEnumerator SpawnFruit()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);
                // Every fifth throw is a group; every eighth also throws the chocolate bomb and
                // every twelfth the dragon fruit.
                if (++groupThrowCount % 5 == 0)
                    SpawnFruitGroups();
                else
                    spawnF();
                if (++extraThrowCount % 8 == 0)
                    SpawnBombChocolate();
                if (extraThrowCount % 12 == 0)
                    SpawnPoweUp();
            }
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine. A bomb every a1 to
        /// a2 seconds.
        /// </summary>
        private IEnumerator SpawnBombE()
        {
            while (true)
            {
                yield return new WaitForSeconds(Random.Range(a1, a2 + 1));
                SpawnBomb();
            }
        }

        private void SpawnBombChocolate()
        {
            Throw(bombChoc);
        }

        private void spawnF()
        {
            Throw(fruit[Random.Range(0, fruit.Length)]);
        }

        /// <summary>
        /// Spawning runs again (after a start or a bomb's pause).
        /// </summary>
        private void startAgain()
        {
            StartCoroutine(SpawnFruit());
            StartCoroutine(SpawnBombE());
            StartCoroutine(keepUpdatingScore());
        }

        public void SpawnBomb()
        {
            Throw(bomb);
        }

        public void SpawnPoweUp()
        {
            Throw(dragonfruit);
        }

        /// <summary>
        /// Throws the object up from a random spawn point, sideways within maxX, falling with gScale.
        /// </summary>
        private void Throw(GameObject prefab)
        {
            Transform point = SpownerPoints[Random.Range(0, SpownerPoints.Length)].transform;
            Rigidbody2D body = Instantiate(prefab, point.position, Quaternion.identity).GetComponent<Rigidbody2D>();
            body.gravityScale = gScale;
            body.AddForce(new Vector2(Random.Range(-maxX, maxX), Random.Range(12f, 16f)), ForceMode2D.Impulse);
            Destroy(body.gameObject, 5f);
        }

        /// <summary>
        /// Fruit prefabs to spawn from. An empty array leaves no fruit to choose.
        /// </summary>
        public GameObject[] fruit;

        public GameObject bomb;

        public GameObject dragonfruit;

        public GameObject bladeObj;

        public GameObject bombChoc;

        public float maxX;

        public GameObject Obj1;

        public GameObject Obj2;

        public int a1;

        public int a2;

        public int gScale;

        public int scoreToRemoveForBomb;

        public float timerDelay;

        public Text timerText;

        private GameService gameService;

        /// <summary>
        /// Spawn positions are taken from these objects, set in the Inspector.
        /// </summary>
        public GameObject[] SpownerPoints;

        private int groupThrowCount;

        private int extraThrowCount;
    }

}
