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
    /// <summary>
    /// A monument shows its monument object, raised by yVal above the street.
    /// </summary>
    private void OnEnable()
    {
        if (monumentObj)
            monumentObj.SetActive(isMonument);
        if (isMonument)
            transform.position += Vector3.up * yVal;
    }

    /// <summary>
    /// Buildings on the left side face the street turned round.
    /// </summary>
    public void SetInitials(bool isLeft, BuildingsSpwanner buildingSpawner)
    {
        this.isLeft = isLeft;
        this.buildingSpawner = buildingSpawner;
        transform.rotation = Quaternion.Euler(0f, isLeft ? 180f : 0f, 0f);
    }

    public float BuildingWidth() => Vector3.Distance(startPos.position, endPos.position);

    /// <summary>
    /// The far end along the street (a turned building's far end is its startPos); the near end
    /// is GetEndPos(!isLeft).
    /// </summary>
    public Vector3 GetEndPos(bool isLeft) => isLeft ? startPos.position : endPos.position;
}
