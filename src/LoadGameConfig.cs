using UnityEngine;

public class LoadGameConfig : MonoBehaviour
{
    public GameObject GameConfigManager;

    void Start()
    {
    }

    void Update()
    {
        // Runs every frame once the flag is set, and repeats the parse and assignment each time.
        if(GameConfigManager.GetComponent<GameConfigManager>().isConfigLoaded)
            GameConfigManager.GetComponent<GameConfigManager>().gameConfig = JsonUtility.FromJson<GameConfigManager.GameConfig>("http://203.0.113.10/MonoceroAliens/gameConfig.json");

    }
}
