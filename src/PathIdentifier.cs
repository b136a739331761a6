/*
 * Holds the data for one path cell, which PathGenerater fills in after spawning: direction,
 * rotation and middle position, alongside a model type, power-ups and a collider object that can
 * be switched off.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathIdentifier : MonoBehaviour
{
    public GameObject BoxColliderObject;

    [SerializeField] private Enums.Direction cellDirection;
    [SerializeField] private Enums.ModelType cellModelType;

    [SerializeField] private Vector3 middlePosition;
    [SerializeField] private Quaternion cellRotation;

    public Enums.Direction CellDirection { get => cellDirection; set => cellDirection = value; }
    public Enums.ModelType CellModelType { get => cellModelType; set => cellModelType = value; }

    public Vector3 MiddlePos { get => middlePosition; set => middlePosition = value; }
    public Quaternion CellRotation { get => cellRotation; set => cellRotation = value; }

    public List<GameObject> listOfPowerUp;

    /// <summary>
    /// Deactivates only BoxColliderObject and leaves the cell itself active.
    /// </summary>
    public void DisableBoxColliderObjects()
    {
        BoxColliderObject.SetActive(false);
    }
}
