namespace Games.BharatRun.Buildings;

using UnityEngine;

/// <summary>
/// Scrolling roadside building; startPos and endPos give its extent, used to chain the next
/// building.
/// </summary>
public class BuildingCtrl : BaseMovingObjsCtrl
{
    public Transform startPos;
    public Transform endPos;
    public bool isLeft;
    public bool isMonument;
    public GameObject monumentObj;
    [SerializeField]
    private BuildingsSpwanner buildingSpawner;
    /// <summary>
    /// Monument fields apply only when isMonument is set.
    /// </summary>
    [Header("==== Monument Details ======")]
    public int ID;
    public float yVal;
    private void OnEnable() { }
    public void SetInitials(bool isLeft, BuildingsSpwanner buildingSpawner) { }
    public float BuildingWidth() => default;
    public Vector3 GetEndPos(bool isLeft) => default;
}
