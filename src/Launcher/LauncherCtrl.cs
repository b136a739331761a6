/*
 * Holds the static instance that Launcher.ReceivedMsgCtrl.HandleLaunchData uses to reach
 * loadGameCtrl and start loading the game bundle.
 */
using Launcher.Android;
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Launcher
{
    public class LauncherCtrl : MonoBehaviour
    {
        public static LauncherCtrl instance;
        public LoadGameCtrl loadGameCtrl;
        public AndroidDataOld androidDataOld;

        public void Awake()
        {
            // This is set in Awake, so Awake must run before any launch data is handled.
            instance = this;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
