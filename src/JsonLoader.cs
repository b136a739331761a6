using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class JsonLoader : MonoBehaviour
{
    [System.Serializable]


    public class BuildingInfo
    {
        public string type;
        public List<string> values;  // some buildings need multiple values
    }
    [Serializable]
    public class CityData
    {
        public string name;
        public List<BuildingInfo> buildInfo;
    }
    [Serializable]
    public class City
    {
        public CityData city;
    }
    /// <summary>
    /// These nested classes fix the JSON shape: a cityInfo array of entries that each wrap one
    /// city.
    /// </summary>
    [Serializable]
    public class CityInfo
    {
        public List<City> cityInfo;
    }
    public TextAsset jsonFile;
    public CityInfo cityInfo;



    public string[] cityNames; // The names of the cities
    /// <summary>
    /// Unity cannot serialize arrays of lists, so these stay null until filled in code.
    /// </summary>
    public List<string>[] buildingTypes; // Will store types of buildings for each city
    public List<string>[] buildingValues; //   Will store values of buildings for each city

    /// <summary>
    /// Reads the cities of jsonFile: each one's name, its building types and all their values.
    /// </summary>
    void Start()
    {
        cityInfo = JsonUtility.FromJson<CityInfo>(jsonFile.text);
        int count = cityInfo.cityInfo.Count;
        cityNames = new string[count];
        buildingTypes = new List<string>[count];
        buildingValues = new List<string>[count];
        for (int i = 0; i < count; i++)
        {
            CityData city = cityInfo.cityInfo[i].city;
            cityNames[i] = city.name;
            buildingTypes[i] = city.buildInfo.ConvertAll(info => info.type);
            buildingValues[i] = city.buildInfo.SelectMany(info => info.values).ToList();
        }
    }
}
