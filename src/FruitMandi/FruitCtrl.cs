using UnityEngine;

namespace FruitMandi
{
    public class FruitCtrl : MonoBehaviour
    {
        private void Start()
        {
        }

        private void FixedUpdate()
        {
        }

        /// <summary>
        /// Unity calls this when a 2D trigger overlap involves this fruit's collider.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D target)
        {
        }

        public GameObject cut1;

        public GameObject cut2;

        public GameObject effectSmash;

        /// <summary>
        /// Public, so it can be set per fruit prefab in the Inspector.
        /// </summary>
        public int MyScore;

        private CircleCollider2D circleCollider;
    }
}
