using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// A skin's behaviours (its guide objects among them), filled in the Inspector.
    /// </summary>
    public class SkinInstance : MonoBehaviour
    {
        public List<MonoBehaviour> LaBehaviors;
    }
}
