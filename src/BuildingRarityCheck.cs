/*
 * Picks and instantiates random building prefabs by size and rarity, and exposes itself through a
 * static instance set in Awake. Awake fills a dictionary keyed by (rarity, size) from three
 * inspector-configured prefab groups, one per size. GetBuilding(size) rolls a rarity from fixed
 * weights and passes it to GetBuilding(size, rarity), which clones a random prefab from that pool.
 * The pools are filled only in Awake, so lookups need Awake to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class BuildingRarityCheck : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened component, so a second one in the scene replaces the first.
    /// </summary>
    public static BuildingRarityCheck instance;
    [System.Serializable]
    public class BuildingPrefabLists
    {
        public List<GameObject> Common;
        public List<GameObject> Rare;
        public List<GameObject> Epic;
        public List<GameObject> Legendary;
    }

    public BuildingPrefabLists SmallBuildings;
    public BuildingPrefabLists MediumBuildings;
    public BuildingPrefabLists LargeBuildings;

    /// <summary>
    /// Each entry is the inspector's own list object, not a copy, so later edits to those lists
    /// show up in the pool.
    /// </summary>
    private Dictionary<(BuildingRarity, BuildingSize), List<GameObject>> pooledBuildings = new Dictionary<(BuildingRarity, BuildingSize), List<GameObject>>();

    /// <summary>
    /// The weights add up to 100 and are read in GetBuilding as the cumulative thresholds 50, 80
    /// and 95.
    /// </summary>
    private float commonProbability = 50.0f;
    private float rareProbability = 30.0f;
    private float epicProbability = 15.0f;
    private float legendaryProbability = 5.0f;

    void Awake()
    {
        instance = this;
        InitializePools(BuildingSize.Small, SmallBuildings);
        InitializePools(BuildingSize.Medium, MediumBuildings);
        InitializePools(BuildingSize.Large, LargeBuildings);
    }

    void Start()
    {
    }

    private void InitializePools(BuildingSize size, BuildingPrefabLists prefabLists)
    {
        foreach (BuildingRarity rarity in Enum.GetValues(typeof(BuildingRarity)))
        {
            // An empty rarity list is stored as a fresh empty list, so the key still exists but
            // GetBuilding returns null for it.
            pooledBuildings[(rarity, size)] = GetBuildingList(prefabLists, rarity);
        }
    }

    public GameObject GetBuilding(BuildingSize size)
    {
        var chosenRarity = BuildingRarity.Common;
        // Example: a roll of 87.3 is above 80 but not above 95, so Epic is chosen, and any roll
        // over 95 gives Legendary.
        float randomFloat = UnityEngine.Random.Range(0, 100.0f);

        if (randomFloat <= this.commonProbability)
        {
            chosenRarity = BuildingRarity.Common;
        }
        else if (randomFloat <= this.commonProbability + this.rareProbability)
        {
            chosenRarity = BuildingRarity.Rare;
        }
        else if (randomFloat <= this.commonProbability + this.rareProbability + this.epicProbability)
        {
            chosenRarity = BuildingRarity.Epic;
        }
        else
        {
            chosenRarity = BuildingRarity.Legendary;
        }

        return GetBuilding(size, chosenRarity);
    }

    public GameObject GetBuilding(BuildingSize size, BuildingRarity rarity)
    {
        // A missing key and an empty list both end in null, so callers must check the result.
        if (pooledBuildings.TryGetValue((rarity, size), out var buildingList) && buildingList.Count > 0)
        {
            var randomIndex = UnityEngine.Random.Range(0, buildingList.Count);
            // Each call makes a new scene object from the prefab, and the caller owns it.
            var buildingInstance = Instantiate(buildingList[randomIndex]);
            return buildingInstance;
        }

        // If no buildings are found for the given size and rarity, return null
        
        return null;
    }

    private List<GameObject> GetBuildingList(BuildingPrefabLists prefabLists, BuildingRarity rarity)
    {
        List<GameObject> selectedList;

        switch (rarity)
        {
            case BuildingRarity.Common:
                selectedList = prefabLists.Common;
                break;
            case BuildingRarity.Rare:
                selectedList = prefabLists.Rare;
                break;
            case BuildingRarity.Epic:
                selectedList = prefabLists.Epic;
                break;
            case BuildingRarity.Legendary:
                selectedList = prefabLists.Legendary;
                break;
            default:
                // Any rarity outside these four cases throws instead of returning a list.
                throw new ArgumentOutOfRangeException(nameof(rarity), rarity, null);
        }

        if (selectedList.Count > 0)
        {
            return selectedList;
        }

        // The error is logged once for each empty list during pool setup, and every call returns a
        // new empty list.
        Debug.LogError("No valid building list found for the specified size and rarity.");
        return new List<GameObject>();
    }

    /// <summary>
    /// Reads the size groups directly instead of the pools, and returns the prefab itself rather
    /// than an instance.
    /// </summary>
    private GameObject GetBuildingPrefab(BuildingSize size, BuildingRarity rarity)
    {
        BuildingPrefabLists selectedPrefabLists;

        switch (size)
        {
            case BuildingSize.Small:
                selectedPrefabLists = SmallBuildings;
                break;
            case BuildingSize.Medium:
                selectedPrefabLists = MediumBuildings;
                break;
            case BuildingSize.Large:
                selectedPrefabLists = LargeBuildings;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(size), size, null);
        }

        List<GameObject> selectedList = GetBuildingList(selectedPrefabLists, rarity);

        if (selectedList.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, selectedList.Count);
            return selectedList[randomIndex];
        }

        Debug.LogError("No valid building prefab found for the specified size and rarity.");
        return null;
    }
}
