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

        /// <summary>
        /// The part of SCORE_PER_OBSTACLE paid for passing in the middle of the gap and at a tip.
        /// </summary>
        private float minValue = 0.5f;

        private float maxValue = 1f;

        /// <summary>
        /// Leaving the gap pays the bonus: the nearer the bird passed to a tip, the more.
        /// </summary>
        private void OnTriggerExit2D(Collider2D other)
        {
            if (GameManager.instance.gamePaused)
                return;
            float closeness = 1f - obstacleCtrl.GetDistancePercentageFromTip(positionTrigger.GetPassingPoint());
            ScoreManager.instance.UpdateScore(Mathf.RoundToInt(SCORE_PER_OBSTACLE * Mathf.Clamp(closeness, minValue, maxValue)), true);
        }
    }
}
