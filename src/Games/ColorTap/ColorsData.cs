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
        PURPLE,
        None
    }

    /// <summary>
    /// Serializable so that a list of these pairs can be edited in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class ColorSpritePair
    {
        public ColorName displayName;
        /// <summary>One sprite per colour, named after it.</summary>
        public List<Sprite> sprites;
        public QuestionType questionType;

        /// <summary>A copy for one question, so the question never writes on the data.</summary>
        public ColorSpritePair Copy()
        {
            return (ColorSpritePair)MemberwiseClone();
        }
    }

    [CreateAssetMenu(fileName = "ColorsData", menuName = "ScriptableObjects/ColorTap/ColorsDataObject", order = 1)]
    public class ColorsData : ScriptableObject
    {
        /// <summary>
        /// Nothing enforces one entry per ColorName, so duplicates and gaps are both possible.
        /// </summary>
        public List<ColorSpritePair> colors;
    }
}
