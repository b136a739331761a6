/*
 * String tags for the two clickable targets, pawn and dice.
 */
namespace Games.Cysariopali
{
    public static class Click
    {
        public const string Pawn = "Pawn";
        public const string Dice = "Dice";
    }
}
