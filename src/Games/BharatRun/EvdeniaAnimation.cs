/*
 * Sets the intro's starting view when the component starts, hiding the canvas and camera, showing
 * the characters and their renderer, and setting the "run" animator flag.
 */
using UnityEngine;

namespace Games.BharatRun
{
    public class EvdeniaAnimation : MonoBehaviour
    {
        /// <summary>
        /// Intro state, as GirlAnimation's: canvas and camera off, characters visible and running.
        /// </summary>
        private void Start()
        {
            IsReady = true;
            canvas.SetActive(false);
            cm.enabled = false;
            chars.SetActive(true);
            teen.enabled = true;
            canplay.SetBool("run", true);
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

        /// <summary>
        /// Static, so one flag is shared by every instance; Start only sets it to true.
        /// </summary>
        public static bool IsReady;
    }
}
