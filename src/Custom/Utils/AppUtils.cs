using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Launcher.Models;
using Utilities.Logging;
using Launcher.Config;

namespace Custom.Utils
{
    public static partial class AppUtils
    {
		public static bool IsJailBroken()
        {
            var isRooted = false;
#if UNITY_ANDROID
            var androidJecUtil = new AndroidJavaClass("com.android.vending.license.ApplicationLicenseVerifier");
            var pckName = AppUtils.GetBundleName();
            var callback = new RootedCallback(null);
            isRooted = androidJecUtil.CallStatic<bool>("isRooted", pckName, callback);
            
            Logg.I("Android RootChecker > " + isRooted);
#endif
            return isRooted;
        }

    }
}
