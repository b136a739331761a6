using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// The blob of a ship keeps the settings' per-colour values (red, green, blue in x, y, z).
    /// </summary>
    public class SpaceBlobController : MonoBehaviour
    {
        public Vector3 verticalSpeeds;
        public Vector3 horizontalSpeeds;
        public Vector3 scales;

        public void SetBlobColor(Vector3 verticalSpeeds, Vector3 horizontalSpeeds, Vector3 scales)
        {
            this.verticalSpeeds = verticalSpeeds;
            this.horizontalSpeeds = horizontalSpeeds;
            this.scales = scales;
        }
    }
}
