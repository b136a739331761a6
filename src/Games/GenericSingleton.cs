/*
 * Keeps the last awakened component in a static Instance. Overrides of Awake must call base.Awake.
 */
using UnityEngine;

namespace Games
{
    public class GenericSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance => instance;

        public virtual void Awake()
        {
            instance = this as T;
        }
    }
}
