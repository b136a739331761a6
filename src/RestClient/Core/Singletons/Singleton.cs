namespace RestClient.Core.Singletons;

using UnityEngine;

/// <summary>
/// Generic MonoBehaviour singleton exposing one shared component of type T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;
    /// <summary>
    /// The one in the scene, or else a new object that carries it.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
}
