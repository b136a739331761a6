using UnityEngine;

public class LoadGameConfig : MonoBehaviour
{
    public GameObject GameConfigManager;

    /// <summary>
    /// Starts the download; the manager parses the response into its gameConfig.
    /// </summary>
    void Start()
    {
        GameConfigManager.GetComponent<GameConfigManager>().LoadGameData();
    }
}
