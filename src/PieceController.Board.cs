using System.Collections;
using Daadi;
using UnityEngine;

/// <summary>
/// The piece on a board point as the board manager uses it: picked for a move, taken, greyed.
/// </summary>
public partial class PieceController
{
    public bool isSelected;
    public Sprite greyVersion;

    public bool isRemoved
    {
        get => hasBeenRemoved;
        set => hasBeenRemoved = value;
    }

    public bool IsDragging => isDragging;

    /// <summary>Moves the picked piece from its point to the clicked one and hands over the turn.</summary>
    public void ChangePointAfterClick(Vector2 from, Vector2 to)
    {
        MorrisGameManager gameManager = MorrisGameManager.Instance;
        isSelected = false;
        if (gameManager.MovePieceTo(gameManager.PointAt(from), gameManager.PointAt(to), gameManager.GetPointState(gameObject)))
            gameManager.SwitchTurn();
        else
            ChangeWrongPointAfterClick(from, to);
    }

    /// <summary>A point the picked piece cannot go to: the piece stays and is let go.</summary>
    public void ChangeWrongPointAfterClick(Vector2 from, Vector2 to)
    {
        isSelected = false;
        MessageManager.Instance.DisplayMessage("InvalidAction");
    }

    /// <summary>After the second side's mill, the selection is given to it for its pluck.</summary>
    private IEnumerator SetSelectionAfterDelay(float delay, PlayerType selection, PlayerType type)
    {
        yield return new WaitForSeconds(delay);
        MorrisGameManager.playerSelection = selection;
    }
}
