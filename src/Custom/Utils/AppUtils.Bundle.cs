using UnityEngine;

namespace Custom.Utils
{
    public static partial class AppUtils
    {
        /// <summary>
        /// The app's package name on the device.
        /// </summary>
        public static string GetBundleName()
        {
            return Application.identifier;
        }
    }
}
