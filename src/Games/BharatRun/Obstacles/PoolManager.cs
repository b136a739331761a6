/*
 * Pools obstacle copies per type string, built from the city's obstacle mappings by CreatePool,
 * which must run before GetObject. A copy is free while inactive: GetObject hands out one or
 * clones another when all are active, so the lists only grow. ReturnToPool deactivates a copy and
 * puts it back under this manager.
 */
namespace Games.BharatRun.Obstacles;

using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public static PoolManager instance;
    public Dictionary<string, List<ObstacleCtrl>> pooledObstacles;
    /// <summary>
    /// The city whose obstacles are pooled.
    /// </summary>
    public CityData cityData;
    private void Awake()
    {
        instance = this;
    }

    public void CreatePool()
    {
        pooledObstacles = new Dictionary<string, List<ObstacleCtrl>>();
        foreach (CityData.ObstacleMapping mapping in cityData.city.obstacleMappings)
            CreatePoolForObstacleType(mapping.obstacles, mapping.obstacleType);
    }

    public void CreatePoolForObstacleType(List<GameObject> obstacles, string obstacleType)
    {
        pooledObstacles[obstacleType] = obstacles.ConvertAll(prefab => Pooled(prefab, obstacleType));
    }

    /// <summary>
    /// A free obstacle of the type, a new copy when all are out.
    /// </summary>
    public ObstacleCtrl GetObject(string obstacleType)
    {
        List<ObstacleCtrl> obstacles = pooledObstacles[obstacleType];
        // The caller must activate the obstacle; until then, a second call returns the same one.
        ObstacleCtrl obstacle = obstacles.Find(o => !o.gameObject.activeSelf);
        if (!obstacle)
        {
            // E.g. with three copies all active, Random.Range(0, 3) picks index 0 to 2 to clone,
            // and the list grows to four.
            obstacle = Pooled(obstacles[Random.Range(0, obstacles.Count)].gameObject, obstacleType);
            obstacles.Add(obstacle);
        }
        return obstacle;
    }

    public void ReturnToPool(GameObject go)
    {
        go.SetActive(false);
        go.transform.SetParent(transform);
    }

    private ObstacleCtrl Pooled(GameObject prefab, string obstacleType)
    {
        GameObject go = Instantiate(prefab, transform);
        go.SetActive(false);
        ObstacleCtrl obstacle = go.GetComponent<ObstacleCtrl>();
        obstacle.obstacleType = obstacleType;
        return obstacle;
    }
}
