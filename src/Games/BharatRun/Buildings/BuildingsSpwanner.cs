namespace Games.BharatRun.Buildings;

using System.Collections.Generic;
using Games.BharatRun;
using UnityEngine;

/// <summary>
/// Spawns one side of the street, left or right, per isLeft.
/// </summary>
public class BuildingsSpwanner : MonoBehaviour
{
    [SerializeField]
    private bool isLeft;
    private Vector3 currPos;
    private Vector3 prevEndPosition;
    private int buildingTypesCount;
    /// <summary>
    /// Number of buildings placed up front before scrolling starts.
    /// </summary>
    private const int INITIAL_BUILDING_COUNT_TO_SPAWN = 10;
    private BuildingCtrl buildingCtrl;
    public bool canPlaceMonument;
    public void SpawnInitialBuildings()
    {
        buildingTypesCount = PoolManager.instance.pooledBuildings.Count;
        for (int i = 0; i < INITIAL_BUILDING_COUNT_TO_SPAWN; i++)
            PlaceRandomBuilding();
    }

    /// <summary>
    /// Takes the next building (buildingCtrl) from the pool.
    /// </summary>
    private void RandomiseBuildings()
    {
        buildingCtrl = GetRandomBuilding();
    }

    /// <summary>
    /// Chains a building on at the far end of the last one (at the spawner for the first).
    /// </summary>
    public void PlaceRandomBuilding()
    {
        prevEndPosition = buildingCtrl ? buildingCtrl.GetEndPos(isLeft) : transform.position;
        RandomiseBuildings();
        buildingCtrl.SetInitials(isLeft, this);
        currPos = buildingCtrl.transform.position + prevEndPosition - buildingCtrl.GetEndPos(!isLeft);
        buildingCtrl.transform.position = currPos;
        buildingCtrl.gameObject.SetActive(true);
    }

    /// <summary>
    /// The pool's next monument when one is due, else a building of a random type.
    /// </summary>
    private BuildingCtrl GetRandomBuilding()
    {
        GameObject building = canPlaceMonument ? PoolManager.instance.GetMonument() : null;
        canPlaceMonument = false;
        if (!building)
            building = PoolManager.instance.GetObject(new List<int>(PoolManager.instance.pooledBuildings.Keys)[Random.Range(0, buildingTypesCount)]);
        return building.GetComponent<BuildingCtrl>();
    }
}
