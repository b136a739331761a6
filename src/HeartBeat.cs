using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeartBeat : MonoBehaviour
{
    public bool HeartbeatStopped = false;

    /// <summary>
    /// Seconds between two reports of the current state, on unscaled time.
    /// </summary>
    public float heartbeatInterval = 5f;

    private int currentState;

    private static HeartBeat instance;

    public static HeartBeat Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The first HeartBeat survives scene loads; later copies destroy themselves, so Instance keeps
    /// the first.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        StartCoroutine(HeartbeatCoroutine());
    }

    IEnumerator HeartbeatCoroutine()
    {
        while (!HeartbeatStopped)
        {
            yield return new WaitForSecondsRealtime(heartbeatInterval);
            SendState();
        }
    }

    void SendState()
    {
        UnityInteropLayer.SendMsgToPlatformBase<HeartbeatEventType>.SendMsg("unityToPlatformHeartbeatMsg", HeartbeatEventType.heartbeat, currentState);
    }

    /// <summary>
    /// state uses the codes listed below; 11 has no listed meaning.
    /// </summary>
    public void CallHeartbeatUpdate(int state)
    {
        //0-changing levels or reset level
        //1-playing
        //2-pause menu
        //3-in-game menu
        //4-magic lamp menus
        //5-upgrade menu
        //6-level fail claim
        //7-shop menu
        //8-wheel menu
        //9-game fail
        //10-googleplay login failed
        //12: tutorialshow
        //13: tutorialend
        currentState = state;
        SendState();
    }
}

public enum HeartbeatEventType
{
    heartbeat
}
