using System;
using UnityEngine;

namespace Launcher.Models
{
    /// <summary>
    /// Handed to the platform's root check; the platform calls onResult with its answer.
    /// </summary>
    public class RootedCallback : AndroidJavaProxy
    {
        private readonly Action<bool> onRootedResult;

        public RootedCallback(Action<bool> onRootedResult) : base("com.android.vending.license.RootedCallback")
        {
            this.onRootedResult = onRootedResult;
        }

        public void onResult(bool isRooted)
        {
            onRootedResult?.Invoke(isRooted);
        }
    }
}
