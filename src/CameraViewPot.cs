using UnityEngine;

/// <summary>
/// Both methods are empty, so this component changes nothing on its GameObject.
/// </summary>
public class CameraViewPot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
