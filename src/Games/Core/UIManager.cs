using UnityEngine;

namespace Games.Core
{
    /// <summary>
    /// The game screen's sound controls.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public static UIManager Ins;
        public GameObject SoundPopup;

        private void Awake()
        {
            Ins = this;
        }

        public void CloseSoundPopup()
        {
            SoundPopup.SetActive(false);
        }

        /// <summary>
        /// The sound button: flips the sound toggle, which turns every sound on or off.
        /// </summary>
        public void Btn_SoundOn_Off()
        {
            AudioToggleCtrl.instance.SoundBtn.isOn = !AudioToggleCtrl.instance.SoundBtn.isOn;
        }
    }
}
