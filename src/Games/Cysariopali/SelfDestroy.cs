using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// Removes its object delay seconds (one by default) after Start.
    /// </summary>
    public class SelfDestroy : MonoBehaviour
    {
        public float delay = 1f;

        // Start is called before the first frame update
        void Start()
        {
            Destroy(this.gameObject, delay);
        }
    }
}
