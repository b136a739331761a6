/*
 * Keeps a scene-wide list of keyed messages and writes a random variation of one into that entry's
 * TextMeshPro field; the first instance to wake becomes the shared Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class MessageManager : MonoBehaviour
{
    public static MessageManager Instance;
    public List<MessageData> messages;

    private void Awake()
    {
        // The first MessageManager to wake is kept; any later one destroys its whole GameObject.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    public string GetMessage(string key)
    {
        // Random.Range with ints excludes the upper bound, so with 3 variations the index is 0, 1
        // or 2; an unknown key gives null, and an empty variations list makes index 0 out of
        // range.
        return GetMessageData(key)?.variations[Random.Range(0, GetMessageData(key).variations.Count)];
    }

    public void DisplayMessage(string key)
    {
        var messageData = GetMessageData(key);
        if (messageData != null)
        {
            var message = GetMessage(key);
            if (message != null)
            {
                messageData.textFieldTmp.text = message;
            }
        }
    }

    private MessageData GetMessageData(string key)
    {
        return messages.Find(m => m.key == key);
    }

    [System.Serializable]
    public class MessageData
    {
        public string key;
        public List<string> variations;
        public TextMeshProUGUI textFieldTmp;
        public MessageType messageType;
        public Color textColor;
        public int fontSize;
        public bool bold;
    }

    public enum MessageType
    {
        Announcement,
        Notification,
        General
    }
}
