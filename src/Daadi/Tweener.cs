using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Daadi
{
    /// <summary>
    /// One timed step on an object: the action runs the given seconds after the steps already
    /// waiting on the same object, and the component then goes.
    /// </summary>
    public class Tweener : MonoBehaviour
    {
        private float dueTime;

        public void Step(Action action, float delaySeconds)
        {
            dueTime = GetComponents<Tweener>().Max(t => t == this ? Time.time : Mathf.Max(t.dueTime, Time.time)) + delaySeconds;
            StartCoroutine(Run(action));
        }

        private IEnumerator Run(Action action)
        {
            yield return new WaitUntil(() => Time.time >= dueTime);
            action();
            Destroy(this);
        }
    }
}
