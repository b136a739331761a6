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
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine.
        /// </summary>
        private IEnumerator keepUpdatingScore()
        {
            return null;
        }

        private void Update()
        {
        }

        public void StopSpawning()
        {
        }

        public void SpawnFruitGroups()
        {
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine.
        /// </summary>
        private IEnumerator SpawnFruit()
        {
            return null;
        }

        /// <summary>
        /// Returns an IEnumerator, so it runs as a coroutine via StartCoroutine.
        /// </summary>
        private IEnumerator SpawnBombE()
        {
            return null;
        }

        private void SpawnBombChocolate()
        {
        }

        private void spawnF()
        {
        }

        private void startAgain()
        {
        }

        public void SpawnBomb()
        {
        }

        public void SpawnPoweUp()
        {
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

        private int a;

        private int f;
    }

}
