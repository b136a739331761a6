using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// Holds one difficulty level's tuning values; every setter is private, so only code inside
    /// this class can change them.
    /// </summary>
    public class DifficultyParams
    {
        private float obstacleSpeed;

        private float spawnIntervalInSec;

        private float playerGravityScale;

        private float bgImageSpeed;

        private float bgGroundImageSpeed;

        private float groundImageSpeed;

        public DifficultyParams(float obstacleSpeed, float spawnIntervalInSec, float playerGravityScale,
                                float bgImageSpeed, float bgGroundImageSpeed, float groundImageSpeed)
        {
            ObstacleSpeed = obstacleSpeed;
            SpawnIntervalInSec = spawnIntervalInSec;
            playerGravityScaleInc = playerGravityScale;
            bgImageSpeedInc = bgImageSpeed;
            bgGroundImageSpeedinc = bgGroundImageSpeed;
            groundImageSpeedInc = groundImageSpeed;
        }

        public float ObstacleSpeed { get { return obstacleSpeed; } private set { obstacleSpeed = value; } }

        public float SpawnIntervalInSec { get { return spawnIntervalInSec; } private set { spawnIntervalInSec = value; } }

        /// <summary>
        /// Despite the Inc suffix, this and the next three properties return the stored value
        /// directly, with no increment applied.
        /// </summary>
        public float playerGravityScaleInc { get { return playerGravityScale; } private set { playerGravityScale = value; } }

        public float bgImageSpeedInc { get { return bgImageSpeed; } private set { bgImageSpeed = value; } }

        public float bgGroundImageSpeedinc { get { return bgGroundImageSpeed; } private set { bgGroundImageSpeed = value; } }

        public float groundImageSpeedInc { get { return groundImageSpeed; } private set { groundImageSpeed = value; } }
    }
}
