using System;
using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// One spaceship the player may get: its prefab, speed and colour.
    /// </summary>
    [Serializable]
    public class SpaceShipData
    {
        public GameObject gameObject;
        public float speed;
        public Color color;
    }
}
