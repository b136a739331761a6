/*
 * Makes its GameObject survive scene loads from Awake onward.
 */
using UnityEngine;

namespace Custom.Utils
{
    public class KeepGOAlive : MonoBehaviour
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
