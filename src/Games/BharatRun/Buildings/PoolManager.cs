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
    /// <summary>
    /// The city whose buildings and monuments are pooled.
    /// </summary>
    public CityData cityData;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Pools the city's buildings by type and its monuments, lines both sides of the street, and
    /// from then on asks for a monument every TIME_TO_DISPLAY_MONUMENT seconds.
    /// </summary>
    public void CreatePool()
    {
        pooledBuildings = new Dictionary<int, List<GameObject>>();
        foreach (CityData.BuildingMapping mapping in cityData.city.buildingData)
            InitializePool(mapping.buildings, (int)mapping.type);
        InitializeLinkedList();
        SpawnInitialBuildings();
        InvokeRepeating(nameof(CheckforMonument), TIME_TO_DISPLAY_MONUMENT, TIME_TO_DISPLAY_MONUMENT);
    }

    private void InitializeLinkedList()
    {
        monumentPool = new List<GameObject>();
        foreach (GameObject monument in cityData.city.monuments)
            monumentPool.Add(Pooled(monument));
        monuments = new LinkedList<GameObject>(monumentPool);
        currentMonumentNode = monuments.First;
    }

    public void CheckforMonument()
    {
        foreach (BuildingsSpwanner spawner in buildingsSpwanners)
            spawner.canPlaceMonument = true;
    }

    private void SpawnInitialBuildings()
    {
        foreach (BuildingsSpwanner spawner in buildingsSpwanners)
            spawner.SpawnInitialBuildings();
    }

    public void InitializePool(List<GameObject> buildings, int val)
    {
        pooledBuildings[val] = buildings.ConvertAll(Pooled);
    }

    /// <summary>
    /// A free building of the type, a new copy when all are out.
    /// </summary>
    public GameObject GetObject(int val)
    {
        List<GameObject> buildings = GetBuildingList(val);
        GameObject building = buildings.Find(b => !b.activeSelf);
        if (!building)
        {
            building = Pooled(buildings[Random.Range(0, buildings.Count)]);
            buildings.Add(building);
        }
        return building;
    }

    /// <summary>
    /// The monuments come in turn; null when none is free.
    /// </summary>
    public GameObject GetMonument()
    {
        if (currentMonumentNode == null || currentMonumentNode.Value.activeSelf)
            return null;
        GameObject monument = currentMonumentNode.Value;
        currentMonumentNode = currentMonumentNode.Next ?? monuments.First;
        return monument;
    }

    public void ReturnToPool(GameObject building)
    {
        building.SetActive(false);
    }

    private List<GameObject> GetBuildingList(int val) => pooledBuildings[val];

    private GameObject Pooled(GameObject prefab)
    {
        GameObject building = Instantiate(prefab, transform);
        building.SetActive(false);
        return building;
    }
}
