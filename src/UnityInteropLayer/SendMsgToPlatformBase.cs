using Launcher;
using Launcher.PlatformCommunication;
using System;
using UnityEngine;
namespace UnityInteropLayer
{

    public abstract class SendMsgToPlatformBase<T> where T : System.Enum
    {
        public static void SendMsg<CustomEventData>(string eventFor, T eventType, CustomEventData eventData)
        {

            ContentInfo<CustomEventData> contentInfo = new ContentInfo<CustomEventData>();
            DataToPlatform<CustomEventData> dataToPlatform = new DataToPlatform<CustomEventData>();

            contentInfo.action = eventType.ToString();
            contentInfo.board = PersistentData.boardInfo;
            contentInfo.gameInfo = PersistentData.gameInfo;

            contentInfo.eventData = eventData;


            dataToPlatform.messageFor = eventFor;
            dataToPlatform.eventType = eventType.ToString();
            dataToPlatform.eventData = contentInfo;

#if UNITY_ANDROID
     
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                string data =JsonUtility.ToJson(dataToPlatform);
                currentActivity.Call("onMsgFromUnity", data); 
            }
#endif
        }

    }
}
