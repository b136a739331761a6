using UnityEngine;
using UnityEngine.UI;

public class AutoDisableMe : MonoBehaviour
{
    public Image imageCheck;
    /// <summary>
    /// Hides this object once the image it watches is no longer shown.
    /// </summary>
    void FixedUpdate()
    {
        if (!imageCheck.isActiveAndEnabled)
        {
            gameObject.SetActive(false);
        }
    }
}
