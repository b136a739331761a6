namespace RestClient.Core.Singletons;

using UnityEngine;

/// <summary>
/// Generic MonoBehaviour singleton exposing one shared component of type T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;
    public static T Instance { get => default; }
}
