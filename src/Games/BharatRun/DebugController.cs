/*
 * Enables multi-touch and, when checkFPS is set, shows a frame-rate readout in textDebug every two
 * seconds, then disables Unity's logger after one note through DebugX.Logger.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.BharatRun
{
    public class DebugController : MonoBehaviour
    {
        public Text textDebug;
        public bool checkFPS;

        private void Awake()
        {
            Input.multiTouchEnabled = true;
        }

        void Start()
        {
            if (checkFPS)
                InvokeRepeating("ShowFPS", 0, 2);

            DebugX.Logger.LogErrorUsingFile("DebugController.Start",
                "Unity console disabled");
            Debug.unityLogger.logEnabled = false;
        }

        void ShowFPS()
        {

            // A smoothed frame time of 0.02 s shows as FPS:50.
            textDebug.text = "FPS:" + Mathf.Round(1.0f / Time.smoothDeltaTime);
        }

        void ClearText()
        {
            textDebug.text = "";
        }
    }
}
