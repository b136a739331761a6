/*
 * Serializable data classes for the runner. They cover a mission icon and model, a challenge value
 * and model, and terrain lists held as objects or string codes. SetupItemBody places an item on a
 * named bone by local position, angle and scale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
    [Serializable]
    public class ListMissionsClass
    {
        public Sprite icon;
        public GameObject model;
    }

    [Serializable]
    public class ListChallengeClass
    {
        public string value;
        public GameObject model;
    }

    [Serializable]
    public class ListUseTerrain
    {
        /// <summary>
        /// Starts empty, so reading it before data is assigned yields zero items rather than null.
        /// </summary>
        public List<GameObject> listTerrain = new List<GameObject>();
    }

    [Serializable]
    public class ListCodeTerrain
    {
        public List<string> listTerrain = new List<string>();
    }

    [Serializable]
    public class SetupItemBody
    {
        public string codeBody;

        public string nameBoneAdd;
        public Vector3 localPoint;
        public Vector3 localAngle;
        public Vector3 localScale;
    }
}
