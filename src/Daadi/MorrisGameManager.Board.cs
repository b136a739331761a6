using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Daadi
{
    /// <summary>
    /// The turn steps, and the board as the AI (points and gems) and the drag pieces (phase,
    /// selection, points of each side) read it: one board state serves the clicks, the drags and
    /// the AI.
    /// </summary>
    public partial class MorrisGameManager
    {
        public enum MainPieceStates { MoveGem, RemoveGem }
        public enum Phase { PLACEMENT, MOVEMENT, PLUCK }

        /// <summary>Seconds the AI waits before it plays or removes.</summary>
        public float aiTurnDelay = 1f;
        /// <summary>The child of a board point that shows its piece, active while the point holds one.</summary>
        public int pieceLayerIndex = 0;
        public GameObject BallPoint1, BallPoint2, BallPoint3, BallPoint4, BallPoint5, BallPoint6, BallPoint7, BallPoint8, BallPoint9;
        /// <summary>The hand pieces still to place: Start fills it, each drop from the hand takes one off.</summary>
        public static Stack<GameObject> placementStack = new Stack<GameObject>();
        /// <summary>The point last placed on or moved to by a click or the AI; SwitchTurn checks its mills.</summary>
        private GameObject lastPoint;

        bool IsInputSourceBusy() => allPieces.Any(p => p.IsDragging);

        /// <summary>Counts the player's placement on the point and hands over the turn.</summary>
        IEnumerator PointTurnTime(GameObject point)
        {
            PlacePiece(PlayerType.Player);
            lastPoint = point;
            SwitchTurn();
            yield break;
        }

        IEnumerator aiToRemovePiece()
        {
            yield return new WaitForSeconds(aiTurnDelay);
            ExecuteAITurn();
        }

        IEnumerator ExecuteAITurnWithDelay()
        {
            yield return new WaitForSeconds(aiTurnDelay);
            if (!isGameOver) ExecuteAITurn();
        }

        /// <summary>While placing, a move is left as long as a point is empty.</summary>
        void NoAdjacentPoint() => noValidMove = !pointStates.ContainsValue(PointState.Empty);

        /// <summary>The point's tag, piece child and piece follow its state.</summary>
        void ShowPoint(GameObject point, PointState state)
        {
            point.tag = state == PointState.Ai ? "pieceAi" : "plot";
            point.transform.GetChild(pieceLayerIndex).gameObject.SetActive(state != PointState.Empty);
            PieceController piece = point.GetComponent<PieceController>();
            // A piece being dragged keeps its side until its drop is done.
            if (!piece.IsDragging)
                piece.pieceType = state == PointState.Empty ? PlayerType.EMPTY : state == PointState.Player ? PlayerType.Player : PlayerType.Ai;
            piece.hasBeenPlaced = state != PointState.Empty;
            if (piece.hasBeenPlaced) piece.isRemoved = false;
        }

        List<GameObject> Held(PointState state) => boardPoints.Where(p => pointStates[p] == state).ToList();

        /// <summary>A piece in a mill may be taken only when all its side's pieces are in mills.</summary>
        bool IsProtected(GameObject point)
        {
            List<GameObject> mills = GetAllMillPoints();
            return mills.Contains(point) && Held(pointStates[point]).Any(p => !mills.Contains(p));
        }

        public bool CanFly(PointState side) => Held(side).Count == 3;

        /// <summary>
        /// Moves a side's piece to an empty point: a neighbour, or any point when flying. False
        /// leaves the board as it was.
        /// </summary>
        public bool MovePieceTo(GameObject from, GameObject to, PointState side)
        {
            if (from == null || to == null || pointStates[from] != side || pointStates[to] != PointState.Empty ||
                !(CanFly(side) || adjacentPoints[from].Contains(to)))
                return false;
            SetPointState(from, PointState.Empty);
            SetPointState(to, side);
            lastPoint = to;
            gameEndCtrl.gameData.lastMovedPiece = to.name;
            gameEndCtrl.gameData.piecesMoved.Add(from.name + ">" + to.name);
            return true;
        }

        public GameObject PointAt(Vector2 position) => boardPoints.FirstOrDefault(p => p.GetComponent<ButtonVisualState>().position == position);

        // ---- The board as the AI reads it ----
        public bool isPlacementPhase => aiPiecesPlaced < GameSettings.GetPieceCount();
        public List<GameObject> AIPlacedGems => Held(PointState.Ai);
        public List<GameObject> PlacedGems => boardPoints.Where(p => pointStates[p] != PointState.Empty).ToList();
        public List<GameObject> GetPlaceableTiles() => Held(PointState.Empty);
        public int TotalMillsFormed => millLines.Count(l => l.points.All(p => pointStates[p] == PointState.Ai));
        public MainPieceStates MainPieceState => isRemovingOpponentPiece ? MainPieceStates.RemoveGem : MainPieceStates.MoveGem;

        /// <summary>Two different points on one mill line.</summary>
        public bool OnLine(GameObject a, GameObject b) => a != b && millLines.Any(l => l.points.Contains(a) && l.points.Contains(b));

        /// <summary>Three different points that make one mill line.</summary>
        public bool IsMillLine(GameObject a, GameObject b, GameObject c) =>
            a != b && a != c && b != c && millLines.Any(l => l.points.Contains(a) && l.points.Contains(b) && l.points.Contains(c));

        public GameObject getNearByPlayerGemFromPoint(GameObject point) => adjacentPoints[point].FirstOrDefault(p => pointStates[p] == PointState.Player);

        public void AddPieceToPlayer(GameObject point, PlayerType playerType)
        {
            SetPointState(point, playerType == PlayerType.Player ? PointState.Player : PointState.Ai);
            PlacePiece(playerType);
            lastPoint = point;
            gameEndCtrl.gameData.lastMovedPiece = point.name;
        }

        // ---- The board as the drag pieces read it ----
        public static MorrisGameManager instance => Instance;

        public static Phase phase
        {
            get => Instance.isRemovingOpponentPiece ? Phase.PLUCK : Instance.currentPhase == GamePhase.Placing ? Phase.PLACEMENT : Phase.MOVEMENT;
            set => Instance.isRemovingOpponentPiece = value == Phase.PLUCK;
        }

        /// <summary>The side to move; naming the other side hands over the turn.</summary>
        public static PlayerType playerSelection
        {
            get => Instance.currentPlayer;
            set { if (value != Instance.currentPlayer) Instance.SwitchTurn(); }
        }

        public static void UpdatePlaced(PlayerType playerType, GameObject point)
        {
            Instance.SetPointState(point, playerType == PlayerType.Player ? PointState.Player : PointState.Ai);
            Instance.PlacePiece(playerType);
        }

        public static bool IsMill(GameObject point) => Instance.CheckForMill(point, Instance.currentPlayer);

        public static void UpdateMill(GameObject point, PlayerType playerType) =>
            (playerType == PlayerType.Player ? Instance.PlayerAnim : Instance.AIAnim).SetTrigger("ChangeCard");

        public static void UpdatePostionBalance() => Instance.NoAdjacentPoint();
        public static bool CheckWin() => Instance.isGameOver;
        public static bool CheckLosingCondition() => Instance.noValidMove;

        public List<GameObject> Player1s => Held(PointState.Player);
        public List<GameObject> Player2s => Held(PointState.Ai);
        public List<GameObject> player1Pieces => Player1s;
        public List<GameObject> player2Pieces => Player2s;
        public List<GameObject> MovePossiblePointsList => GetPlaceableTiles();

        /// <summary>The points a dragged piece may land on: every point but the one being dragged.</summary>
        public IEnumerable<GameObject> Points => boardPoints.Where(p => !p.GetComponent<PieceController>().IsDragging);

        public void MoveLog(GameObject point) => gameEndCtrl.gameData.piecesMoved.Add(point.name);
        public void PluckLog(GameObject point) => gameEndCtrl.gameData.piecesMoved.Add("x" + point.name);
    }
}
