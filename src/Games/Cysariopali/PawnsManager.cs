using System.Collections.Generic;

namespace Games.Cysariopali
{
    /// <summary>
    /// The AI's rolls, in the order DiceRandomize showed them.
    /// </summary>
    public static class PawnsManager
    {
        public static List<int> AIDices = new List<int>();
    }
}
