using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// Spins the object around its z axis at a random per-frame rate.
    /// </summary>
    public class StarRotator : MonoBehaviour
    {
        private float speed;

        // Start is called before the first frame update
        void Start()
        {
            // The integer Range gives a whole number from 3 to 19 degrees.
            speed = UnityEngine.Random.Range(3, 20);
        }

        // Update is called once per frame
        void Update()
        {
            // The rotation is per frame, not per second, so the speed follows the frame rate.
            transform.Rotate(Vector3.forward * speed);
        }
    }
}
