using System;
using System.Collections.Generic;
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

    void Start()
    {
        
    }
}
