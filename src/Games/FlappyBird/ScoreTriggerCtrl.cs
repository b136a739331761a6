using UnityEngine;

namespace Games.FlappyBird
{
    public class ScoreTriggerCtrl : MonoBehaviour
    {
        /// <summary>
        /// Points awarded for each obstacle passed.
        /// </summary>
        private const int SCORE_PER_OBSTACLE = 50;

        [SerializeField] private ObstacleCtrl obstacleCtrl;

        [SerializeField] private PositionTrigger positionTrigger;

        private float minValue;

        private float maxValue;

        private void OnTriggerExit2D(Collider2D other)
        {
        }
    }
}
