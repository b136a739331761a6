using System;

namespace Games.BharatRun
{
    /// <summary>
    /// The record of one scene (city) run: how far it went.
    /// </summary>
    [Serializable]
    public class SceneInfo
    {
        public float totalSceneDistance;
    }
}
