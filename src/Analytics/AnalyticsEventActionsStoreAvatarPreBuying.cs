using System;
using UnityInteropLayer;

/// <summary>
/// Analytics events of the platform communication.
/// </summary>
public static class ANALYTICS_PlatformCommunication
{
    public enum Event
    {
        back,
        button_click,
        leave_level
    }
}

/// <summary>
/// Sends the lives pre-buying and leave-level analytics events to the platform.
/// </summary>
public class AnalyticsEventActionsStoreAvatarPreBuying : SendMsgToPlatformBase<ANALYTICS_PlatformCommunication.Event>
{
    public static void EventMain(string eventName, string label)
    {
        SendMsg("unityToPlatformAnalyticsMsg", (ANALYTICS_PlatformCommunication.Event)Enum.Parse(typeof(ANALYTICS_PlatformCommunication.Event), eventName), label);
    }

    public static void EventActionLeaveLevelLog(string reason)
    {
        SendMsg("unityToPlatformAnalyticsMsg", ANALYTICS_PlatformCommunication.Event.leave_level, reason);
    }
}
