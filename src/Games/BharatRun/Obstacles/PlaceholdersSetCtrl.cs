namespace Games.BharatRun.Obstacles;

using System.Collections.Generic;
using Custom.Utils;
using UnityEngine;

/// <summary>
/// Scrolling group of obstacle placeholders, filled from the obstacle pool and handed back to it
/// when the set is reset.
/// </summary>
public class PlaceholdersSetCtrl : BaseMovingObjsCtrl
{
    public List<PlaceholderCtrl> placeholderCtrls;
    public List<GameObject> allObstaclesInSet;
    private float obstacleSetToReset;
    private Vector3 obstacleSetResetPos;
    public List<string> laneModes;
    private LevelInfo levelInfo;
    /// <summary>
    /// The length of a set along the street (one placeholder slot).
    /// </summary>
    private const float SET_LENGTH = 60f;
    /// <summary>
    /// The first time, the set learns where it re-enters: behind the last of the chained sets.
    /// </summary>
    private void OnEnable()
    {
        LevelsCtrl.OnLevelChanged.AddListener(UpdateCurrentLaneModes);
        if (obstacleSetToReset == 0f)
        {
            obstacleSetToReset = -SET_LENGTH;
            obstacleSetResetPos = new Vector3(transform.position.x, transform.position.y, obstacleSetToReset + FindObjectsOfType<PlaceholdersSetCtrl>().Length * SET_LENGTH);
        }
        InitializeObstacleSet();
    }
    private void OnDisable()
    {
        LevelsCtrl.OnLevelChanged.RemoveListener(UpdateCurrentLaneModes);
    }
    /// <summary>
    /// Each placeholder (lane) gets the lane mode at its index.
    /// </summary>
    private void InitializeObstacleSet()
    {
        for (int i = 0; i < placeholderCtrls.Count; i++)
            placeholderCtrls[i].SpwanObstacleAsPerLaneMode(laneModes[i % laneModes.Count], allObstaclesInSet.AddRange, CollectablesCtrl.instance.CanPlaceSplCollectable(), levelInfo == null ? 0 : levelInfo.collectSpawnProb);
    }
    /// <summary>
    /// Once past the runner the set goes round to the end of the chain with new obstacles.
    /// </summary>
    public override void LateUpdate()
    {
        base.LateUpdate();
        if (transform.position.z <= obstacleSetToReset)
            ResetObstacleSetPosition();
    }
    private void ResetObstacleSetPosition()
    {
        transform.position = obstacleSetResetPos;
        ReturnObstaclesToPool();
        InitializeObstacleSet();
    }
    private void ReturnObstaclesToPool()
    {
        foreach (GameObject obstacle in allObstaclesInSet)
            PoolManager.instance.ReturnToPool(obstacle);
        allObstaclesInSet.Clear();
    }
    /// <summary>
    /// The level's lane modes, shuffled over the lanes when the level allows; used from the next
    /// fill on.
    /// </summary>
    private void UpdateCurrentLaneModes(LevelInfo levelInfo)
    {
        this.levelInfo = levelInfo;
        laneModes = new List<string>(levelInfo.laneModes);
        if (levelInfo.canShuffleModes)
            laneModes.Shuffle();
    }
}
