using UnityEngine;

namespace Games.Cysariopali
{
    public class AnimatedTextureUV : MonoBehaviour
    {
        private int uvAnimationTileX;
        private int uvAnimationTileY;
        private int framesPerSecond;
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
            // Frame index wraps within the tile count; with 4 by 2 tiles and 10 fps, index is 2.
            int index = framesPerSecond % (uvAnimationTileX * uvAnimationTileY);
            {
                this.index = index;
                uIndex = index % uvAnimationTileX;
                // Row is index divided by the Y tile count; offset y counts down from the top, so
                // row 0 gives 1 minus one tile height.
                vIndex = index / uvAnimationTileY;
                _size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
                offset = new Vector2(uIndex * _size.x, 1 - (vIndex + 1) * _size.y);
                // Accessing materials creates per-renderer material instances each frame.
                GetComponent<Renderer>().materials[0].mainTextureOffset = offset;
            }
        }
    }
}
