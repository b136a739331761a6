namespace Games.BharatRun.Buildings;

using UnityEngine;

/// <summary>
/// Trigger volume that asks its spawner for another building when a collider leaves it.
/// </summary>
public class CheckBuildingSpawn : MonoBehaviour
{
    [SerializeField]
    private BuildingsSpwanner buildingsSpwanner;
    /// <summary>
    /// The building that left (passed the runner) goes back to the pool, and a new one is chained
    /// on.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        PoolManager.instance.ReturnToPool(other.gameObject);
        buildingsSpwanner.PlaceRandomBuilding();
    }
}
