/*
 * Shows a cheat-detection screen with a message for the kind of cheat found, then quits the
 * application after closeDelay seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatDetectionCallBackHandler : MonoBehaviour
{
    public static CheatDetectionCallBackHandler ins;

    public GameObject CheatDetectionScreen;
    public Text ErrorMsg;
    /// <summary>
    /// Seconds the message stays visible before Application.Quit runs; 3 by default.
    /// </summary>
    public float closeDelay = 3f;

    private void Awake()
    {
        if (ins == null)
        {
            ins = this;
        }
        else
        {
            ins = null;
            ins = this;
        }
    }

    public void OnInjectionDetect()
    {
        // Each detection handler takes the same three steps: show the screen, set its message,
        // then schedule the quit.
        CheatDetectionScreen.SetActive(true);
        ErrorMsg.text = "Injection Detected! Game will be Closed.";
        handleOperation();
    }

    public void ObsecuredInjectionDetector()
    {
        CheatDetectionScreen.SetActive(true);
        ErrorMsg.text = "Injection Detected in Obscured Type! Game will be Closed.";
        handleOperation();
    }

    public void OnSpeedHackDetector()
    {
        CheatDetectionScreen.SetActive(true);
        ErrorMsg.text = "Speed Hack Detected! Game will be Closed.";
        handleOperation();
    }

    public void OnTimeCheatingDetection()
    {
        CheatDetectionScreen.SetActive(true);
        ErrorMsg.text = "Time Cheating Detected! Game will be Closed.";
        handleOperation();
    }

    public void OnHomeBtnClick()
    {
        // Runs from the home button or from the Invoke in handleOperation, whichever comes first;
        // Application.Quit is ignored in the Unity editor.
        Application.Quit();
    }

    /// <summary>
    /// The game closes once the player has had time to read the message.
    /// </summary>
    void handleOperation()
    {
        // Each detection schedules its own Invoke, so several detections queue several quits and
        // the first one ends the game.
        Invoke(nameof(OnHomeBtnClick), closeDelay);
    }
}
