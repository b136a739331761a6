// What the scene builders share: new objects, blank art, and serialized fields set as the saved
// scene holds them (private ones too).
using System.Reflection;
using UnityEngine;

internal static class SceneParts
{
    /// <summary>
    /// Sets the parent before the active flag, so an object made active under an inactive parent is
    /// still inactive in the hierarchy while its own activeSelf is true.
    /// </summary>
    internal static GameObject Go(string name, bool active = true, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    internal static T Ui<T>(string name, bool active = true, Transform parent = null) where T : Component => Go(name, active, parent).AddComponent<T>();

    internal static GameObject Child(Transform parent, string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Go(name, active, parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The sprite has an empty texture, an empty rect and a zero pivot, so only its name tells
    /// sprites apart.
    /// </summary>
    internal static Sprite Art(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(), new Rect(), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    /// <summary>
    /// Walks from the runtime type up through each base type with DeclaredOnly, so private fields
    /// of base classes are found too; the most derived declaration wins, and null comes back when
    /// no class in the chain has the name.
    /// </summary>
    internal static FieldInfo FieldOf(object o, string name)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) return f;
        return null;
    }

    /// <summary>
    /// A name FieldOf can't find gives null here, so this throws instead of returning a default.
    /// </summary>
    internal static T Get<T>(object o, string name) => (T)FieldOf(o, name).GetValue(o);

    /// <summary>
    /// Returns the value it wrote, so a caller can create, store and keep an object in one
    /// expression.
    /// </summary>
    internal static T Set<T>(object target, string field, T value)
    {
        FieldOf(target, field).SetValue(target, value);
        return value;
    }
}
