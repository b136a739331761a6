/*
 * Unity asset holding one City: its name, building prefabs grouped by e_BuildingType, monument,
 * terrain and prop prefabs, and obstacle prefabs grouped by an obstacle type string. Designers
 * fill the lists in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// With no arguments, CreateAssetMenu adds a Create menu entry named after the class.
    /// </summary>
    [CreateAssetMenu]
    public class CityData : ScriptableObject
    {
        [SerializeField] public City city;

        [Serializable]
        public class City
        {
            public string name;
            public List<BuildingMapping> buildingData;
            public List<GameObject> monuments;
            public List<GameObject> terrains;
            public List<ObstacleMapping> obstacleMappings;
            public List<GameObject> listProps;
        }

        [Serializable]
        public class ObstacleMapping
        {
            /// <summary>
            /// A free string key rather than an enum, so it must be spelt exactly as the lookups
            /// that read it expect.
            /// </summary>
            public string obstacleType;
            public List<GameObject> obstacles;
        }

        [Serializable]
        public class BuildingMapping
        {
            public e_BuildingType type;
            public List<GameObject> buildings;
        }
    }
}
