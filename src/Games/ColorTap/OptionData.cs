/*
 * A serializable option entry that adds nothing to ColorSpritePair.
 */
using System;

namespace Games.ColorTap
{
    [Serializable]
    public class OptionData : ColorSpritePair
    {
    }
}
