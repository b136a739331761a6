using UnityEngine;

namespace Games.BharatRun.Obstacles
{
    /// <summary>
    /// A pooled obstacle; its type (an ObstacleType value) is set when the pool creates it.
    /// </summary>
    public class ObstacleCtrl : MonoBehaviour
    {
        public string obstacleType;
    }
}
