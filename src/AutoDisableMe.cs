using UnityEngine;
using UnityEngine.UI;

public class AutoDisableMe : MonoBehaviour
{
    public Image imageCheck;
    void FixedUpdate()
    {
    }
}
