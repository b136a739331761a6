using System.Collections.Generic;
using UnityEngine;

namespace Games.FlappyBird
{
    public class ObstacleCtrl : MonoBehaviour
    {
        public List<Sprite> topSprite;

        public List<Sprite> bottomSprite;

        public float speed;

        public SpriteRenderer topImage;

        public SpriteRenderer bottomImage;

        public Transform topTip;

        public Transform bottomTip;

        private float leftEdge;

        private PoolingManager poolingManager;

        /// <summary>
        /// Public flag, next to the pooling manager reference, for marking pooled instances.
        /// </summary>
        public bool isUsed;

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void getRandomSprites()
        {
        }

        private void Update()
        {
        }

        private float GetDistanceFromTop(Vector2 point)
        {
            return 0f;
        }

        private float GetDistanceFromBottom(Vector2 point)
        {
            return 0f;
        }

        private float GetDistanceFromTip(Vector2 point)
        {
            return 0f;
        }

        /// <summary>
        /// Returns 0 for every point, so callers get a constant value.
        /// </summary>
        public float GetDistancePercentageFromTip(Vector2 point)
        {
            return 0f;
        }

        /// <summary>
        /// Returns 0, so any ratio that divides by this would divide by zero.
        /// </summary>
        private float GetDistanceBetweenTips()
        {
            return 0f;
        }
    }
}
