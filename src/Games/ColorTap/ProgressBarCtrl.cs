/*
 * Sets a UI slider as a progress bar, clamping each value into 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.ColorTap
{
    public class ProgressBarCtrl : MonoBehaviour
    {
        [SerializeField] public Slider slider;
        public void SetProgress(float value)
        {
            slider.value = Mathf.Clamp01(value);
        }
    }
}
