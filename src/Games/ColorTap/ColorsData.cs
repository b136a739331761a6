using System.Collections.Generic;
using UnityEngine;

namespace Games.ColorTap
{
    public enum ColorName
    {
        RED,
        GREEN,
        BLUE,
        YELLOW,
        ORANGE,
        PURPLE
    }

    /// <summary>
    /// Serializable so that a list of these pairs can be edited in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class ColorSpritePair
    {
        public ColorName colorName;
        public Sprite sprite;
    }

    [CreateAssetMenu(fileName = "ColorsData", menuName = "ScriptableObjects/ColorTap/ColorsDataObject", order = 1)]
    public class ColorsData : ScriptableObject
    {
        /// <summary>
        /// Nothing enforces one entry per ColorName, so duplicates and gaps are both possible.
        /// </summary>
        public List<ColorSpritePair> colorSprites;
    }
}
