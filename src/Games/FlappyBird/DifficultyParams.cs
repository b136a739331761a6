/*
 * Holds one difficulty level's six tuning values, set once by the constructor and read-only
 * afterwards through private setters. ObstacleSpawner takes the spawn interval and obstacle speed
 * from the current level, Player scales its base gravity by the gravity value, and MoveGround
 * scrolls by the ground speed.
 */
using UnityEngine;

namespace Games.FlappyBird
{
    public class DifficultyParams
    {
        private float obstacleSpeed;

        /// <summary>
        /// Seconds between spawns, used as both the first delay and the repeat rate, so easy's 2.5
        /// gives the first pipe 2.5 s after spawning restarts.
        /// </summary>
        private float spawnIntervalInSec;

        /// <summary>
        /// Multiplies the bird's own Rigidbody2D gravity scale, so 1.2 on Hard makes gravity 20%
        /// stronger.
        /// </summary>
        private float playerGravityScale;

        private float bgImageSpeed;

        private float bgGroundImageSpeed;

        private float groundImageSpeed;

        public DifficultyParams(float obstacleSpeed, float spawnIntervalInSec, float playerGravityScale,
                                float bgImageSpeed, float bgGroundImageSpeed, float groundImageSpeed)
        {
            // The six floats share one type, so arguments passed in the wrong order still compile.
            ObstacleSpeed = obstacleSpeed;
            SpawnIntervalInSec = spawnIntervalInSec;
            PlayerGravityScale = playerGravityScale;
            BgImageSpeed = bgImageSpeed;
            BgGroundImageSpeed = bgGroundImageSpeed;
            GroundImageSpeed = groundImageSpeed;
        }

        public float ObstacleSpeed { get { return obstacleSpeed; } private set { obstacleSpeed = value; } }

        public float SpawnIntervalInSec { get { return spawnIntervalInSec; } private set { spawnIntervalInSec = value; } }

        /// <summary>
        /// This and the next three properties return the stored value
        /// directly, with no increment applied.
        /// </summary>
        public float PlayerGravityScale { get { return playerGravityScale; } private set { playerGravityScale = value; } }

        public float BgImageSpeed { get { return bgImageSpeed; } private set { bgImageSpeed = value; } }

        public float BgGroundImageSpeed { get { return bgGroundImageSpeed; } private set { bgGroundImageSpeed = value; } }

        public float GroundImageSpeed { get { return groundImageSpeed; } private set { groundImageSpeed = value; } }
    }
}
