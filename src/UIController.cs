using UnityEngine;
using Daadi;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public static UIController Instance;
    public MorrisGameManager gameManager;  // Reference to the GameManager
    public GameObject quitPanel;  // Reference to the quit confirmation panel
    public GameObject ApplationQuitPAneel; // Reference to the application quit panel
    public GameObject GameSelctionPanle; // Reference to the game selection panel
    public GameObject GameOnPanel;// Reference to the game on panel
    public GameObject LightEffect; // The board's light, on while pieces are being placed

    void Awake()
    {
        Instance = this;
    }

    public void lightEffect(bool on)
    {
        LightEffect.SetActive(on);
    }

    // Called when the Menu button is clicked
    public void OnRestartButtonClick()
    {
        // A fresh board; the panels are left as they are.
        gameManager.RestartGame();
    }

    public void SeetingPanel()
    {
        // Panels are only toggled, so every panel field must be assigned in the Inspector.
        GameSelctionPanle.gameObject.SetActive(true); // Show the setting panel
     }

    // Called when the Quit button is clicked
    public void QutiPanel()
    {
        quitPanel.gameObject.SetActive(true); // Show the quit panel
    }
    public void GameCont()
    {
        GameOnPanel.gameObject.SetActive(true); // Show the game on panel
    }
    public void settingPanelBack()
    {
        GameSelctionPanle.gameObject.SetActive(false); // Hide the setting panel
    }
    public void QuitPanelBack()
    {
        quitPanel.gameObject.SetActive(false); // Hide the quit panel
    }

    public void ScreenChange(string SceneName)
    {
        // -1 restores the platform default frame rate before the new scene starts.
        Application.targetFrameRate = -1;
        // Single-mode load unloads the current scene, this controller and its panels included; the
        // name must be in the build's scene list.
        SceneManager.LoadScene(SceneName);
    }


    public void QuitTheGame()
    {
        Application.Quit();
    }
    public void GameOnpanel()
    {
        GameOnPanel.gameObject.SetActive(true); // Show the game on panel
    }
}
