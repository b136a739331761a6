using UnityEngine;

namespace Games.ColorTap
{
    /// <summary>
    /// Color is 0 and Text is 1, so reordering changes any stored value.
    /// </summary>
    public enum QuestionType
    {
        Color,
        Text
    }
}
