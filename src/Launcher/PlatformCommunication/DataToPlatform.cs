/*
 * Envelope of a platform message: the outer record names its target and event; ContentInfo wraps
 * the game info and the typed payload T.
 */
using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// A message to the platform (onMsgFromUnity).
    /// </summary>
    [Serializable]
    public class DataToPlatform<T>
    {
        public string messageFor;
        public string eventType;
        public ContentInfo<T> eventData;
    }

    [Serializable]
    public class ContentInfo<T>
    {
        public string action;
        public string board;
        public GameInfo gameInfo;
        public T eventData;
    }
}
