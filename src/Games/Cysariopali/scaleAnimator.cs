using System.Collections;
using UnityEngine;

namespace Games.Cysariopali
{
    public class scaleAnimator : MonoBehaviour
    {
        public float speed;
       public  Vector2 newScale;
        Vector3 startingScale;
        bool canCycle;

        void Awake()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Grows y toward newScale.y, then shrinks toward newScale.x; newScale.x serves as the
        /// lower y target.
        /// </summary>
        IEnumerator animate()
        {
            // Lerp only approaches the target, so the exit depends on float rounding reaching it.
            while (transform.localScale.y < newScale.y)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(startingScale.x, newScale.y, startingScale.z), speed * Time.deltaTime);
                yield return null;
            }
            StartCoroutine(back());
        }
        IEnumerator back()
        {
            while (transform.localScale.y > newScale.x)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(startingScale.x, newScale.x, startingScale.z), speed * Time.deltaTime);
                yield return null;
            }
            // Set only after both phases finish.
            canCycle = true;
        }
    }
}
