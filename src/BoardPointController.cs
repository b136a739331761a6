/*
 * Gives a drag piece a per-point view of the board. Emptiness is read from MorrisGameManager's
 * point state, and writes go to that state. Start sorts the point's adjacent points into compass
 * directions by their position.
 */
using System.Linq;
using Daadi;
using UnityEngine;

/// <summary>
/// A board point as the drag pieces see it: its state (kept by the board manager) and its
/// neighbours by direction.
/// </summary>
public class BoardPointController : MonoBehaviour
{
    public GameObject NorthPoint, SouthPoint, EastPoint, WestPoint;
    public bool NorthAvailable, SouthAvailable, EastAvailable, WestAvailable;

    private static MorrisGameManager Board => MorrisGameManager.Instance;

    public bool isEmpty
    {
        get => Board.GetPointState(gameObject) == PointState.Empty;
        // Only true is acted on. Assigning false leaves the point's state unchanged.
        set { if (value) Board.SetPointState(gameObject, PointState.Empty); }
    }

    public PlayerType PieceType
    {
        get => GetComponent<PieceController>().pieceType;
        set => Board.SetPointState(gameObject, value == PlayerType.EMPTY ? PointState.Empty : value == PlayerType.Player ? PointState.Player : PointState.Ai);
    }

    void Start()
    {
        foreach (GameObject point in Board.adjacencies.First(a => a.point == gameObject).adjacentPoints)
        {
            Vector3 d = point.transform.position - transform.position;
            // The larger axis of the offset decides the direction. An offset of (2, -1) makes the
            // point East, and (0.5, -3) makes it South.
            if (Mathf.Abs(d.x) > Mathf.Abs(d.y)) { if (d.x > 0) EastPoint = point; else WestPoint = point; }
            else if (d.y > 0) NorthPoint = point;
            else SouthPoint = point;
        }
    }
}
