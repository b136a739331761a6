/*
 * Logs a fixed debug message when Unity starts the component.
 */
using UnityEngine;

public class AddChangeMesh : MonoBehaviour
{
    public GameObject objectCheck;
    void Start()
    {
        Debug.Log("aaaaaaa");
    }
}
