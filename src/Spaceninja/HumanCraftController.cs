using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Sets a spawned human craft's speeds on its movement.
    /// </summary>
    public class HumanCraftController : MonoBehaviour
    {
        public void SetHCVerticalSpeed(float speed)
        {
            GetComponent<HumanMovement>().verticalSpeed = speed;
        }

        public void SetHCHorizontalSpeed(float speed)
        {
            GetComponent<HumanMovement>().horizontalSpeed = speed;
        }
    }
}
