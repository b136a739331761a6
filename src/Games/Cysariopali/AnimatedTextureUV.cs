using UnityEngine;

namespace Games.Cysariopali
{
    public class AnimatedTextureUV : MonoBehaviour
    {
        public int uvAnimationTileX = 4;
        public int uvAnimationTileY = 2;
        public int framesPerSecond = 10;
        private int index;
        Vector2 _size;
        float uIndex, vIndex;
        Vector2 offset;
        float iX, iY;
        int _lastIndex;
        void Start()
        {
        }

        void Update()
        {
            // Frame index advances with time and wraps within the tile count.
            int index = (int)(Time.time * framesPerSecond) % (uvAnimationTileX * uvAnimationTileY);
            {
                this.index = index;
                uIndex = index % uvAnimationTileX;
                // Row is index divided by the tiles per row; offset y counts down from the top, so
                // row 0 gives 1 minus one tile height.
                vIndex = index / uvAnimationTileX;
                _size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
                offset = new Vector2(uIndex * _size.x, 1 - (vIndex + 1) * _size.y);
                // Accessing materials creates per-renderer material instances each frame.
                GetComponent<Renderer>().materials[0].mainTextureOffset = offset;
            }
        }
    }
}
