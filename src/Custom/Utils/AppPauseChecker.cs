/*
 * Turns Unity's focus and pause callbacks into one pause flag and announces it through a static
 * event shared by every instance, so subscribers need no reference to the component.
 */
using UnityEngine;
using UnityEngine.Events;
using Launcher.Utils;

namespace Custom.Utils
{
    public class AppPauseChecker : MonoBehaviour
    {
        public static UnityEvent<bool> AppPauseStateEvent = new UnityEvent<bool>();

        /// <summary>
        /// Starts false, so an early unpause or focus-gained callback raises nothing.
        /// </summary>
        private bool isPaused;

        private void OnApplicationFocus(bool hasFocus)
        {
            SetPaused(!hasFocus);
        }
        
    	private void OnApplicationPause(bool isPaused)
        {
            SetPaused(isPaused);
        }

        /// <summary>
        /// Listeners hear only changes of the pause state.
        /// </summary>
        private void SetPaused(bool paused)
        {
            if (paused == isPaused) return;
            isPaused = paused;
            AppPauseStateEvent.Invoke(paused);
        }
    }
}
