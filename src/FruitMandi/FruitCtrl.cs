/*
 * Splits a fruit when the blade's trigger touches it and removes fruits that fall off the bottom
 * unsliced. Each half gets the fruit's velocity plus a sideways push, and the halves and the smash
 * effect are destroyed on timers.
 */
using UnityEngine;

namespace FruitMandi
{
    public class FruitCtrl : MonoBehaviour
    {
        private void Start()
        {
            circleCollider = GetComponent<CircleCollider2D>();
        }

        /// <summary>
        /// A fruit that falls back below the screen unsliced is removed.
        /// </summary>
        private void FixedUpdate()
        {
            // A fruit is removed only while it is falling and its screen y is below the bottom
            // edge, so a fruit just thrown up from below is kept.
            if (GetComponent<Rigidbody2D>().velocity.y < 0 && Camera.main.WorldToScreenPoint(transform.position).y < 0)
                Destroy(gameObject);
        }

        private void OnTriggerEnter2D(Collider2D target)
        {
            if (target.GetComponent<Blade>() == null)
                return;
            // Cut once: the two halves fly on with the fruit's rotation and speed, pushed apart.
            circleCollider.enabled = false;
            Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
            GameObject half1 = Instantiate(cut1, transform.position, transform.rotation);
            GameObject half2 = Instantiate(cut2, transform.position, transform.rotation);
            // A fruit moving at (2, 5) gives halves at (1, 5) and (3, 5).
            half1.GetComponent<Rigidbody2D>().velocity = velocity + Vector2.left;
            half2.GetComponent<Rigidbody2D>().velocity = velocity + Vector2.right;
            Destroy(half1, 3f);
            Destroy(half2, 3f);
            Destroy(Instantiate(effectSmash, transform.position, Quaternion.identity), 1f);
            // Destroy takes effect at the end of the frame, so Blade's trigger handler can still
            // read MyScore in the same physics step.
            Destroy(gameObject);
        }

        public GameObject cut1;

        public GameObject cut2;

        public GameObject effectSmash;

        /// <summary>
        /// The points Blade adds when this fruit is cut.
        /// </summary>
        public int MyScore;

        private CircleCollider2D circleCollider;
    }
}
