namespace Games.BharatRun.Buildings;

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
    public void SpawnInitialBuildings() { }
    private void RandomiseBuildings() { }
    public void PlaceRandomBuilding() { }
    private BuildingCtrl GetRandomBuilding() => null;
}
