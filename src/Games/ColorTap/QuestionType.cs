using UnityEngine;

namespace Games.ColorTap
{
    /// <summary>
    /// The six kinds of question; reordering changes any stored value.
    /// </summary>
    public enum QuestionType
    {
        PointToColorInWord,
        PointToWordInColor,
        ColorMatchingWithAnyWord,
        WordMatchingWithAnyColor,
        ColorMatchingWithDifferentColorWord,
        WordMatchingWithDifferentWordColor
    }
}
