/*
 * Pulses the object's height, one grow-then-shrink cycle at a time guarded by canCycle, while x
 * and z are held at their starting values. newScale.y is the peak height and newScale.x the low
 * height.
 */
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
            startingScale = transform.localScale;
            canCycle = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (canCycle)
            {
                canCycle = false;
                StartCoroutine(animate());
            }
        }

        IEnumerator animate()
        {
            // MoveTowards reaches the target exactly, so each phase ends.
            while (transform.localScale.y < newScale.y)
            {
                transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(startingScale.x, newScale.y, startingScale.z), speed * Time.deltaTime);
                yield return null;
            }
            // If the height already starts at or above newScale.y, the grow loop is skipped and
            // shrinking begins at once.
            StartCoroutine(back());
        }
        IEnumerator back()
        {
            while (transform.localScale.y > newScale.x)
            {
                transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(startingScale.x, newScale.x, startingScale.z), speed * Time.deltaTime);
                yield return null;
            }
            // Because canCycle is set only here, Update starts the next cycle on a frame after
            // shrinking ends.
            canCycle = true;
        }
    }
}
