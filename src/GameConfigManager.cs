/*
 * Downloads a JSON game configuration from configUrl and parses it into nested serializable
 * classes, reached through a static Instance. LoadGameData starts a coroutine that requests the
 * URL and retries once a second on connection or protocol errors until a request succeeds. After
 * that, gameConfig holds the spaceship, alien and human settings and isConfigLoaded is true, so
 * callers should check that flag before reading gameConfig.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

[Serializable]
public class GameConfigManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null before the first Awake runs; a later manager's Awake replaces
    /// it.
    /// </summary>
    private static GameConfigManager instance;
    public static GameConfigManager Instance { get { return instance; } }

    public GameConfig gameConfig;
    /// <summary>
    /// The download loop runs only while this is false, so if it is already true when LoadGameData
    /// is called, no request is made.
    /// </summary>
    public bool isConfigLoaded = false;
    
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Where the config is downloaded from: a setting, by default the game's config server.
    /// </summary>
    public string configUrl = "http://203.0.113.10/MonoceroAliens/gameConfig.json";

    public void LoadGameData()
    {
        StartCoroutine(LoadJsonData(configUrl));
    }
    /// <summary>
    /// Each pass sends a fresh GET. On success the response text becomes gameConfig and the flag
    /// ends the loop; otherwise the error is logged. The one-second wait runs after every pass, the
    /// successful one included.
    /// </summary>
    IEnumerator LoadJsonData(string jsonPath)
    {
        while (!isConfigLoaded)
        {
            UnityWebRequest www = UnityWebRequest.Get(jsonPath);
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.ConnectionError || www.result == UnityWebRequest.Result.ProtocolError)
            {
                Debug.Log(www.error);
            }
            else
            {
                gameConfig = JsonUtility.FromJson<GameConfig>(www.downloadHandler.text);
                isConfigLoaded = true;
            }
            // Releases the request's native resources before the next attempt creates a new one.
            www.Dispose();
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// JsonUtility fills fields by exact name, so each field name in these classes must match its
    /// JSON key; a renamed field gets no value from the file.
    /// </summary>
    [System.Serializable]
    public class Spaceships
    {
        public List<float> spawnDelay;
        public List<float> travelYHeight;
        public List<float> descentSpeed;
    }

    [System.Serializable]
    public class Aliens
    {
        public List<float> alienBaseHSpeed;
        public List<float> alienIncreaseHSpeedInterval;
        public List<float> alienBaseVSpeed;
        public List<float> alienIncreaseVSpeedInterval;
        public List<float> alienSpawnInterval;
        public List<float> alienTypeProbablity;
        public List<int> alienHitsToBreak;
        public List<float> alienSpeedToBreak;
        public List<float> alienDecrementalSpawnInterval;
        public List<float> aleinIntervalDecrement;
        public List<float> alienVSpeedIncrement;
        public List<float> scaleOfAlien;
        public List<float> scoreImpactOnLanding;
        public List<float> scoreImpactOnOnSmashing;
        public List<float> lifeImpactOnLanding;
        public List<float> lifeImpactOnSmashing;
    }

    [System.Serializable]
    public class Humans
    {
        public List<float> humanBaseHSpeed;
        public List<float> humanIncreaseHSpeedInterval;
        public List<float> humanBaseVSpeed;
        public List<float> humanIncreaseVSpeedInterval;
        public List<float> humanSpawnInterval;
        public List<float> humanTypeProbablity;
        public List<int> humanHitsToBreak;
        public List<float> humanSpeedToBreak;
        public List<float> humanDecrementalSpawnInterval;
        public List<float> humanIntervalDecrement;
        public List<float> humanVSpeedIncrement;
        public List<float> scaleOfHuman;
        public List<float> scoreImpactOnLanding;
        public List<float> scoreImpactOnOnSmashing;
        public List<float> lifeImpactOnLanding;
        public List<float> lifeImpactOnSmashing;
    }
    /// <summary>
    /// Root of the JSON: its top-level keys spaceships, aliens and humans fill these three fields.
    /// </summary>
    [System.Serializable]
    
    public class GameConfig
    {
        public Spaceships spaceships;
        public Aliens aliens;
        public Humans humans;
    }
}
