/*
 * Serializable record pairing a string id with a mesh and material.
 */
using System;
using UnityEngine;

namespace Games.BharatRun
{
    [Serializable]
    public class SetupMeshHoverboard
    {
        public string id;
        public Mesh mesh;
        public Material material;
    }
}
