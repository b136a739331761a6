/*
 * Component holding one public flag, cheatEnabled; its Start method does nothing.
 */
using UnityEngine;

public class CysarioCheatCode : MonoBehaviour
{   
    public bool cheatEnabled;
    void Start()
    {
        
    }

}
