/*
 * Makes its Image invisible at Start, then pulses it between transparent black and opaque white on
 * every frame while GameManager.gameIsIdle holds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(Image))]
    public class SelectionCircle: MonoBehaviour {
        private Image img;

        private void Start()
        {
            img = GetComponent<Image>();
            img.GetComponent<Image>().color = new Color32(0, 0, 0, 0);
        }

        private void Update()
        {
            if (GameManager.gameIsIdle)
            {
                AnimateFrame();
            }
        }

        void AnimateFrame()
        {
            Color32 col = new Color32(255, 255, 255, 255);
            // PingPong(Time.time, 1) rises from 0 to 1 and back every two seconds, e.g. 0.5 at 1.5
            // s; when the game is not idle, the colour freezes at its last value.
            img.GetComponent<Image>().color = Color32.Lerp(new Color32(0, 0, 0, 0), col, Mathf.PingPong(Time.time, 1));
        }
    }
}
