namespace Games.BharatRun.Buildings;

using UnityEngine;

/// <summary>
/// Trigger volume that asks its spawner for another building when a collider leaves it.
/// </summary>
public class CheckBuildingSpawn : MonoBehaviour
{
    [SerializeField]
    private BuildingsSpwanner buildingsSpwanner;
    private void OnTriggerExit(Collider other) { }
}
