using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// Removes its object a set time after it first becomes active.
    /// </summary>
    public class ParticleSelfDestroy : MonoBehaviour
    {
        public float delay;
        // Start is called before the first frame update
        void Start()
        {
            // The delay is read once at Start, so changing it later has no effect.
            Destroy(this.gameObject, delay);
        }
    }
}
