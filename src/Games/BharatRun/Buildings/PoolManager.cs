namespace Games.BharatRun.Buildings;

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Building pools keyed by an int building type, plus monuments, which are handed out in turn from
/// a linked list.
/// </summary>
public class PoolManager : MonoBehaviour, IPool
{
    /// <summary>
    /// Shared instance; it has the same class name as the obstacle pool but lives in a different
    /// namespace.
    /// </summary>
    public static PoolManager instance;
    public Dictionary<int, List<GameObject>> pooledBuildings;
    public List<BuildingsSpwanner> buildingsSpwanners;
    public LinkedList<GameObject> monuments;
    private LinkedListNode<GameObject> currentMonumentNode;
    private List<GameObject> monumentPool;
    /// <summary>
    /// Constant governing how often a monument is shown.
    /// </summary>
    private const int TIME_TO_DISPLAY_MONUMENT = 10;
    private void Awake() { }
    public void CreatePool() { }
    private void InitializeLinkedList() { }
    public void CheckforMonument() { }
    private void SpawnInitialBuildings() { }
    public void InitializePool(List<GameObject> buildings, int val) { }
    public GameObject GetObject(int val) => null;
    public GameObject GetMonument() => null;
    public void ReturnToPool(GameObject building) { }
    private List<GameObject> GetBuildingList(int val) => null;
}
