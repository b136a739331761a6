using System;
using UnityEngine;

namespace Custom.Utils.Timer
{
    /// <summary>
    /// Counts down in scaled time and calls back once when it reaches zero; starting it again
    /// replaces the running countdown and its callback.
    /// </summary>
    public class SimpleTimer : MonoBehaviour
    {
        private Action<SimpleTimer> onComplete;

        public float TimeInSeconds { get; private set; }
        public float RemainingTimeInSeconds { get; private set; }
        public bool IsRunning { get; private set; }

        public void StartTimer(float timeInSeconds, Action<SimpleTimer> onComplete)
        {
            TimeInSeconds = RemainingTimeInSeconds = timeInSeconds;
            this.onComplete = onComplete;
            IsRunning = true;
        }

        public void StopTimer()
        {
            IsRunning = false;
        }

        private void Update()
        {
            if (!IsRunning)
                return;
            RemainingTimeInSeconds = Mathf.Max(0, RemainingTimeInSeconds - Time.deltaTime);
            if (RemainingTimeInSeconds == 0)
            {
                IsRunning = false;
                onComplete(this);
            }
        }
    }
}
