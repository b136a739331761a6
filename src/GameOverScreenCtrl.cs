using UnityEngine;

/// <summary>
/// Ends the game scene: the platform is told the player left, and the app goes back to it.
/// </summary>
public class GameOverScreenCtrl : MonoBehaviour
{
    public static GameOverScreenCtrl instance;

    private void Awake()
    {
        instance = this;
    }

    public void QuitSceneAction(string action, string answer)
    {
        Debug.Log(action + " : " + answer);
        UnityInteropLayer.CommunicationCtrl.instance.EndGame(Games.QuitReasons.Quit);
        Application.Quit();
    }
}
