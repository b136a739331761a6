/*
 * Keeps a fixed pool of star objects, created inactive at Awake, and hands out the first one that
 * is not active in the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Cysariopali
{
    public class StarPoolManager : MonoBehaviour
    {
        public static StarPoolManager instance;
        public GameObject starPrefab;

        public int poolSize;
        private List<GameObject> starPool;

        private void Awake()
        {
            instance = this;
            starPool = new List<GameObject>();
            // Built in Awake, so the pool is full before Start runs on objects that load with it;
            // a poolSize of 0 leaves it empty.
            InitializeStarPool();
        }

        private void InitializeStarPool()
        {
            for (int i = 0; i < poolSize; i++)
            {
                GameObject star = Instantiate(starPrefab);
                star.SetActive(false);
                starPool.Add(star);
            }
        }

        /// <summary>
        /// Returns null when every star is active. The pool never grows, and a star stays taken
        /// only while its caller keeps it active.
        /// </summary>
        public GameObject GetPooledStar()
        {
            for (int i = 0; i < starPool.Count; i++)
            {
                if (!starPool[i].activeInHierarchy)
                {
                    return starPool[i];
                }
            }
            return null;
        }
    }
}
