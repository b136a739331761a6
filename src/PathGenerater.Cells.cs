using System.Collections.Generic;
using UnityEngine;

public partial class PathGenerater
{
    public System.Random random = new System.Random();

    /// <summary>
    /// The SpawnSingleBlock case for each of BuildCell's 18 draws.
    /// </summary>
    public int[] TheirCell = { 0, 1, 2, 3, 4, 5, 6, 0, 1, 2, 3, 4, 5, 6, 0, 1, 0, 1 };
}

/// <summary>
/// The offset from one cell's middle to the next in each direction; the path runs along -Z.
/// </summary>
public class DefaultReference
{
    public Dictionary<string, Vector3> referenceDict = new Dictionary<string, Vector3>
    {
        { "Upper", new Vector3(0f, 0f, -5f) },
        { "Left", new Vector3(5f, 0f, 0f) },
        { "Right", new Vector3(-5f, 0f, 0f) },
        { "Down", new Vector3(0f, 0f, 5f) }
    };
}
