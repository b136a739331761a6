using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// Removes its object one second after Start; the delay field is never read.
    /// </summary>
    public class SelfDestroy : MonoBehaviour
    {
        private  float delay;

        // Start is called before the first frame update
        void Start()
        {
            Destroy(this.gameObject, 1f);
        }
    }
}
