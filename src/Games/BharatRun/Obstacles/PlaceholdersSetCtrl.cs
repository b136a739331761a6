namespace Games.BharatRun.Obstacles;

using System.Collections.Generic;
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
    private void OnEnable() { }
    private void OnDisable() { }
    private void InitializeObstacleSet() { }
    public override void LateUpdate() { }
    private void ResetObstacleSetPosition() { }
    private void ReturnObstaclesToPool() { }
    private void UpdateCurrentLaneModes(LevelInfo levelInfo) { }
}
