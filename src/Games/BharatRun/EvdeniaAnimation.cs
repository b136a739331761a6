using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// Static, so one IsReady flag is shared by every instance of this screen; it starts false.
    /// </summary>
    public class EvdeniaAnimation : MonoBehaviour
    {
        private void Start()
        {
        }

        public Animator anim;

        public GameObject obj;

        public float durationnext;

        public GameObject canvas;

        public Camera cm;

        public GameObject chars;

        public Renderer teen;

        public Animator canplay;

        public GameObject[] character;

        public GameObject candisable;

        public GameObject playcharacter;

        public GameObject playmain;

        public GameObject chatracters;

        public static bool IsReady;
    }
}
