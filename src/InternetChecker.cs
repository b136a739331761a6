/*
 * Pauses the game behind a no-internet screen when the network is unreachable, checking once in
 * Awake and again on the home button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InternetChecker : MonoBehaviour
{
    public GameObject NoInternetScreen;

    void Awake()
    {
        // Test displays and quiz platforms skip the check entirely, and PersistentData.gameInfo
        // must already be set by this point.
        if (PersistentData.gameInfo.displayStatus == "test" || PersistentData.gameInfo.plateformType == "quiz")
        {
            this.enabled = false;
        }
        else CheckInternet();
    }

    void CheckInternet()
    {
        if (PermissionManager.IsNetworkReachable())
        {
            Time.timeScale = 1;
            NoInternetScreen.SetActive(false);
        }
        else
        {
            Time.timeScale = 0;
            NoInternetScreen.SetActive(true);
        }

            
    }

    public void OnHomeBtnClick()
    {
        CheckInternet();
    }
}
