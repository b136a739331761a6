/*
 * String tags for board events: dice roll, star cell, ladder climb and snake bite.
 */
namespace Games.Cysariopali
{
    public static class FunctionCalled
    {
        public const string DiceRolled = "DiceRolled";
        public const string StarCellFortune = "StarCellFortune";
        public const string RiseByLadder = "RiseByLadder";
        public const string BiteBySnake = "BiteBySnake";
    }
}
