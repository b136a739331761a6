/// <summary>
/// The board manager's calls for the AI's turn: both go through DetermineMove, which decides
/// between placing, moving and flying from the AI's own pieces.
/// </summary>
public partial class AIController
{
    public void PlacePiece()
    {
        DetermineMove();
    }

    public void MovePiece()
    {
        DetermineMove();
    }
}
