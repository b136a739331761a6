using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Applies per-colour values to one alien craft: each setter gets the red, green and blue
    /// values and takes the one of this craft's colour (0 red, 1 green, 2 blue).
    /// </summary>
    public class AlienCraftController : MonoBehaviour
    {
        public int colorIndex;

        public void SetAlienVerticalSpeed(float red, float green, float blue)
        {
            GetComponent<AlienMovement>().verticalSpeed = new Vector3(red, green, blue)[colorIndex];
        }

        public void SetAlienHorizontalSpeed(float red, float green, float blue)
        {
            GetComponent<AlienMovement>().horizontalSpeed = new Vector3(red, green, blue)[colorIndex];
        }

        /// <summary>
        /// Sizes are percentages: 100 is the prefab's size.
        /// </summary>
        public void SetAlienSize(float red, float green, float blue)
        {
            transform.localScale = Vector3.one * (new Vector3(red, green, blue)[colorIndex] / 100f);
        }

        /// <summary>
        /// The score speed-up: the craft falls faster by its colour's increment.
        /// </summary>
        public void SetIncrementalSpeedValue(int red, int green, int blue)
        {
            GetComponent<AlienMovement>().verticalSpeed += new Vector3(red, green, blue)[colorIndex];
        }
    }
}
