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

        /// <summary>
        /// The pair goes back to the pool a unit past the camera's left edge.
        /// </summary>
        private void Start()
        {
            poolingManager = FindObjectOfType<PoolingManager>();
            leftEdge = Camera.main.ScreenToWorldPoint(Vector3.zero).x - 1f;
        }

        private void OnEnable()
        {
            getRandomSprites();
        }

        private void getRandomSprites()
        {
            topImage.sprite = topSprite[Random.Range(0, topSprite.Count)];
            bottomImage.sprite = bottomSprite[Random.Range(0, bottomSprite.Count)];
        }

        /// <summary>
        /// Moves left while the run goes.
        /// </summary>
        private void Update()
        {
            if (GameManager.instance.gamePaused)
                return;
            transform.position += Vector3.left * speed * Time.deltaTime;
            if (transform.position.x < leftEdge)
                poolingManager.Release(this);
        }

        private float GetDistanceFromTop(Vector2 point)
        {
            return Mathf.Abs(topTip.position.y - point.y);
        }

        private float GetDistanceFromBottom(Vector2 point)
        {
            return Mathf.Abs(point.y - bottomTip.position.y);
        }

        private float GetDistanceFromTip(Vector2 point)
        {
            return Mathf.Min(GetDistanceFromTop(point), GetDistanceFromBottom(point));
        }

        /// <summary>
        /// The distance to the nearer tip as a part of the gap: 0 at a tip, 0.5 in the middle.
        /// </summary>
        public float GetDistancePercentageFromTip(Vector2 point)
        {
            return GetDistanceFromTip(point) / GetDistanceBetweenTips();
        }

        private float GetDistanceBetweenTips()
        {
            return topTip.position.y - bottomTip.position.y;
        }
    }
}
