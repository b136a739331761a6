using UnityEngine;

public static class PermissionManager
{
    /// <summary>
    /// True while the device has a mobile or local network connection.
    /// </summary>
    public static bool IsNetworkReachable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
