using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the level chosen for the run (levelName, set in the inspector) when the pre-level
/// countdown of UpdateCountTime ends.
/// </summary>
public class UIRunChoice : MonoBehaviour
{
    public string levelName;

    public void LoadMyLevel()
    {
        SceneManager.LoadScene(levelName);
    }
}
