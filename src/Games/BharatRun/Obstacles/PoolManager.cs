namespace Games.BharatRun.Obstacles;

using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Single shared instance read by obstacle sets.
    /// </summary>
    public static PoolManager instance;
    /// <summary>
    /// Pooled obstacles keyed by obstacle type; GetObject looks up by that same string key.
    /// </summary>
    public Dictionary<string, List<ObstacleCtrl>> pooledObstacles;
    private void Awake() { }
    public void CreatePool() { }
    public void CreatePoolForObstacleType(List<GameObject> obstacles, string obstacleType) { }
    public ObstacleCtrl GetObject(string obstacleType) => null;
    public void ReturnToPool(GameObject go) { }
}
