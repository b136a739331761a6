/*
 * Lets the side to move drag one of its pieces with the mouse and, on release, checks the drop
 * against the current phase: placing onto an empty point, moving onto an empty neighbour, or
 * plucking an opponent piece after a mill. OnMouseDown records the starting board point and drag
 * offset, Update and OnMouseDrag follow the cursor, and OnMouseUp checks the nearest point and
 * either snaps back or calls SnapToIntersectionPoint. That method updates the board points,
 * detects mills, hands the turn over through the shared static phase and playerSelection, and pops
 * placementStack.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameManager = Daadi.MorrisGameManager;

public partial class PieceController : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Start by the first RewardManager found in the scene, then given the winning
    /// side when CheckWin succeeds after a move.
    /// </summary>
    public RewardManager rewardManager;
    /// <summary>
    /// Screen-space position of the piece at pick-up; only its z is used, as the depth for
    /// ScreenToWorldPoint while dragging.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the piece and the cursor at pick-up, added back on every drag frame
    /// so the piece keeps the grab point instead of jumping to the cursor.
    /// </summary>
    private Vector3 offset;
    private bool isDragging = false;
    /// <summary>
    /// Taken once in Start; successful snaps and refused drops both return the piece here, and
    /// OnMouseUp compares against it to tell a click from a drag.
    /// </summary>
    private Vector3 originalPosition;
    private Camera mainCamera;
    /// <summary>
    /// Used as a duration in seconds, not a speed: with 5 the snap-back lerp takes about five
    /// seconds, so a larger value is slower.
    /// </summary>
    public float snapBackSpeed = 5f;
    private GameObject[] boardPoints;
    /// <summary>
    /// Largest world distance at which FindClosestBoardPoint still accepts a point; beyond it the
    /// drop target is null and the move is refused.
    /// </summary>
    public float distanceToSnap = 100f;
    public PlayerType pieceType;
    /// <summary>
    /// Nearest board point at pick-up, or null when none is within distanceToSnap; the movement and
    /// pluck branches write to it as the point being vacated, and IsAdjacent compares neighbours
    /// against it.
    /// </summary>
    private GameObject previousPoint;
    private int dummyLayerIndex = 8;
    /// <summary>
    /// Set on a placement-phase snap; it decides which phase lets the piece be picked and whether a
    /// snap pops placementStack.
    /// </summary>
    public bool hasBeenPlaced = false;
    public bool hasBeenRemoved = false;
    public bool hasBeenMoved = false;
    public GameObject activateOnPiecePlacement;

    private void Start()
    {
        mainCamera = Camera.main;
        rewardManager = GameObject.FindObjectOfType<RewardManager>();
        originalPosition = transform.position;
    }

    private void Update()
    {
        // While dragging, the piece chases the cursor at up to 1000 units per second, e.g. 20
        // units in a 0.02 s frame, on top of the direct placement done in OnMouseDrag.
        if (isDragging)
        {
            var mousePoint = Input.mousePosition;
            mousePoint.z = screenPoint.z;
            var targetPosition = mainCamera.ScreenToWorldPoint(mousePoint) + offset;
            // Keeps the piece's own z so it stays in its plane whatever depth the conversion
            // gives.
            targetPosition.z = transform.position.z;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, 1000 * Time.deltaTime);
        }
    }

    private void SnapToIntersectionPoint(Vector3 position, GameObject intersectionPoint)
    {
        // Placement goes through GameManager.UpdatePlaced; in the other phases the occupancy flags
        // are written here directly, marking the target as held by this side and previousPoint as
        // empty, so OnMouseDown must have set previousPoint first.
        if (GameManager.phase == GameManager.Phase.PLACEMENT)
        {
            hasBeenPlaced = true;
            GameManager.UpdatePlaced(pieceType, intersectionPoint);
        }
        else
        {
            if (hasBeenRemoved == true)
            {
                intersectionPoint.GetComponent<BoardPointController>().isEmpty = false;
                intersectionPoint.GetComponent<BoardPointController>().PieceType = pieceType;
                previousPoint.GetComponent<BoardPointController>().isEmpty = true;
                previousPoint.GetComponent<BoardPointController>().PieceType = PlayerType.EMPTY;
            }
            else
            {
                intersectionPoint.GetComponent<BoardPointController>().isEmpty = false;
                intersectionPoint.GetComponent<BoardPointController>().PieceType = pieceType;
                previousPoint.GetComponent<BoardPointController>().isEmpty = true;
                previousPoint.GetComponent<BoardPointController>().PieceType = PlayerType.EMPTY;
            }
        }

        // The piece now stands on the target point, so the dragged one goes back to its own place.
        transform.position = originalPosition;

        // A mill keeps the turn with the mover and switches to PLUCK, so its next drag removes an
        // opponent piece instead of moving.
        if (GameManager.IsMill(intersectionPoint))
        {
            GameManager.playerSelection = pieceType;
            GameManager.phase = GameManager.Phase.PLUCK;
            Debug.Log("Mill Formed stop for pluck" + pieceType);
            GameManager.UpdateMill(intersectionPoint, pieceType);
            // For PLAYER_1 the drag is stopped right away; for PLAYER_2 the selection is set again
            // now and by a coroutine after 0.1 seconds.
            if(pieceType == PlayerType.PLAYER_1)
            {
                isDragging = false;
            }

            if (pieceType == PlayerType.PLAYER_2)
            {
                StartCoroutine(SetSelectionAfterDelay(0.1f,PlayerType.PLAYER_2,pieceType));
                GameManager.playerSelection = pieceType;
            }
        }
        else
        {


            // Without a mill the turn passes to the other side in every branch below; when all
            // opponent pieces sit in mills and this piece has been placed, the position balance is
            // updated first and a win awards this side.
            if (AreAllOpponentPiecesInMills())
            {
                Debug.Log("Now Oponent player can pluck any Gem");
                if (!hasBeenPlaced)
                {
                    GameManager.playerSelection = (pieceType == PlayerType.PLAYER_1) ? PlayerType.PLAYER_2 : PlayerType.PLAYER_1;
                }
                else
                {
                    GameManager.UpdatePostionBalance();

                    if (GameManager.CheckWin())
                        rewardManager.AssignReward(pieceType);

                    GameManager.playerSelection = (pieceType == PlayerType.PLAYER_1) ? PlayerType.PLAYER_2 : PlayerType.PLAYER_1;
                }
            }
            else
            {
                GameManager.playerSelection = (pieceType == PlayerType.PLAYER_1) ? PlayerType.PLAYER_2 : PlayerType.PLAYER_1;
                Debug.Log("Pleyer Seletion:" + GameManager.playerSelection);
            }

            // After a PLAYER_2 move every piece collider is switched on, after any other side's
            // move they are all switched off; OnMouseDown needs a collider, so this decides
            // whether any piece can be clicked.
            if (pieceType == PlayerType.PLAYER_2)
            {
                EnablePlayerColliders();
            }
            else
            {
                DisablePlayerColliders();
            }
        }

        // Runs for any snap of a piece whose hasBeenPlaced is set; once the stack reaches zero the
        // placement-end object is activated and the losing condition is checked.
        if (hasBeenPlaced == true)
        {
            GameManager.placementStack.Pop();

            if (GameManager.placementStack.Count == 0)
            {
                if (activateOnPiecePlacement != null)
                {
                    Debug.Log("All Gems Placed");
                    activateOnPiecePlacement.SetActive(true);
                }

                if(GameManager.CheckLosingCondition())
                {
                    Debug.Log("");
                }
            }
        }
    }

    private void OnMouseDown()
    {
        // Only the side named in playerSelection may pick a piece; others are ignored without a
        // warning here.
        if (pieceType != GameManager.playerSelection)
            return;

        // In the movement phase only pieces already on the board may be dragged, in the placement
        // phase only pieces not yet placed.
        if ((GameManager.phase == GameManager.Phase.MOVEMENT && hasBeenPlaced == true && GameManager.instance.boardPoints.Contains(gameObject)) || (GameManager.phase == GameManager.Phase.PLACEMENT && hasBeenPlaced == false))
        {
            // The piece picked up is also the one a click on a point moves.
            foreach (var piece in GameManager.instance.allPieces) piece.isSelected = piece == this;
            // The starting point is captured before the piece moves, because the drop logic treats
            // it as the point being vacated.
            previousPoint = FindClosestBoardPoint(transform.position);
            isDragging = true;
            var mousePoint = Input.mousePosition;
            // Offset and screen depth are taken at the same moment so the grab point stays under
            // the cursor.
            offset = transform.position - mainCamera.ScreenToWorldPoint(mousePoint);
            screenPoint = mainCamera.WorldToScreenPoint(transform.position);
        }
        else
        {
            Debug.LogWarning("The Phase is not " + GameManager.phase.ToString());
        }
    }

    private void OnMouseDrag()
    {
        if (isDragging)
        {
            var mousePoint = Input.mousePosition;
            mousePoint.z = screenPoint.z;
            transform.position = mainCamera.ScreenToWorldPoint(mousePoint) + offset;
        }
    }

    public static void DisablePlayerColliders()
    {
        // Collects the colliders of every child of both sides' pieces, so each gem is switched as
        // a whole.
        foreach (var gemCollider in GameManager.instance.player1Pieces.Concat(GameManager.instance.player2Pieces)
                     .Select(p => p.GetComponentsInChildren<Collider>()).SelectMany(p2 => p2))
        {
            gemCollider.enabled = false;
        }
    }

    public static void EnablePlayerColliders()
    {
        foreach (var gemCollider in GameManager.instance.player1Pieces.Concat(GameManager.instance.player2Pieces)
                     .Select(p => p.GetComponentsInChildren<Collider>()).SelectMany(p2 => p2))
        {
            gemCollider.enabled = true;
        }
    }

    private void OnMouseUp()
    {
        // A piece of the side not to move was never picked up in OnMouseDown, so only a warning is
        // logged.
        if (pieceType != GameManager.playerSelection)
        {
            Debug.LogWarning("Invalid Move: This is not your piece!");
            return;
        }

        if (isDragging)
        {
            // Not moved: the piece was only picked, for a click on the point to move it to.
            if ((Vector2)transform.position == (Vector2)originalPosition) { isDragging = false; return; }
            // Null when no board point lies within distanceToSnap, which every branch below treats
            // as an invalid drop.
            var targetPoint = FindClosestBoardPoint(transform.position);

            // Placement, and movement of a piece never placed, only need an empty target; a placed
            // piece in the movement phase must also pass IsAdjacent.
            if ((GameManager.phase == GameManager.Phase.PLACEMENT) || (GameManager.phase == GameManager.Phase.MOVEMENT && hasBeenPlaced == false))
            {
                if (targetPoint == null || IsPointEmpty(targetPoint) == false)
                {
                    Debug.LogWarning("Invalid Move: Point is already occupied or invalid!");
                    MessageManager.Instance.DisplayMessage("InvalidAction");
                    StartCoroutine(SnapBackToOriginalPosition());
                }
                else
                {
                    // The move is logged before the snap, while phase and selection still describe
                    // the move being made.
                    GameManager.instance.MoveLog(targetPoint);
                    SnapToIntersectionPoint(targetPoint.transform.position, targetPoint);
                }
            }
            else if (GameManager.phase == GameManager.Phase.MOVEMENT && hasBeenPlaced == true)
            {

                // IsAdjacent runs last, only for an empty target, so its Available flags are set
                // only for drops that pass the other checks.
                if (targetPoint == null || IsPointEmpty(targetPoint) == false || !IsAdjacent(targetPoint))
                {
                    Debug.LogWarning("Invalid Move: Point is already occupied or invalid!");
                    MessageManager.Instance.DisplayMessage("InvalidAction");
                    StartCoroutine(SnapBackToOriginalPosition());
                }
                else
                {
                    GameManager.instance.MoveLog(targetPoint);
                    SnapToIntersectionPoint(targetPoint.transform.position, targetPoint);
                }

            }
            else if (GameManager.phase == GameManager.Phase.PLUCK)
            {

                // IsValidRemoval takes the opponent piece only when the removal is valid.
                if (targetPoint != null && IsValidRemoval(targetPoint) == true)
                {
                    // SnapToIntersectionPoint runs with phase still PLUCK, so its non-placement
                    // branch writes these same occupancy values again before checking for a mill.
                    targetPoint.GetComponent<BoardPointController>().isEmpty = false;
                    targetPoint.GetComponent<BoardPointController>().PieceType = pieceType;
                    previousPoint.GetComponent<BoardPointController>().isEmpty = true;
                    previousPoint.GetComponent<BoardPointController>().PieceType = PlayerType.EMPTY;
                    GameManager.instance.PluckLog(targetPoint);
                    SnapToIntersectionPoint(targetPoint.transform.position, targetPoint);
                }
                else
                {
                    Debug.LogWarning("Invalid Move: Point is already occupied or invalid!");
                    MessageManager.Instance.DisplayMessage("InvalidAction");
                    StartCoroutine(SnapBackToOriginalPosition());
                }

            }


            // Cleared for every outcome, including snap-back, so Update stops chasing the cursor.
            isDragging = false;
            // A point the drop left empty shows no side.
            if (GameManager.instance.pointStates.TryGetValue(gameObject, out var left) && left == PointState.Empty) pieceType = PlayerType.EMPTY;
        }
    }

    internal void ResetPieceState()
    {
        hasBeenPlaced = false;
        hasBeenRemoved = false;
        hasBeenMoved = false;
    }

    public GameObject FindClosestBoardPoint(Vector3 gemPosition)
    {
        GameObject closestPoint = null;
        var minDistance = Mathf.Infinity;

        // A point counts only within distanceToSnap and strictly closer than the best so far, so
        // on a tie the earlier point wins; with distanceToSnap 100, points at 30 and 120 give the
        // one at 30, and with only 120 the result is null.
        foreach (var point in GameManager.instance.Points)
        {
            var distance = Vector3.Distance(gemPosition, point.transform.position);
            if (distance <= distanceToSnap && distance < minDistance)
            {
                minDistance = distance;
                closestPoint = point;
            }
        }

        return closestPoint;
    }

    private bool IsPointEmpty(GameObject point)
    {
        return point.GetComponent<BoardPointController>().isEmpty;
    }

    /// <summary>
    /// Returns true when the target already holds a piece of the side to move, when the side
    /// flies, or when a neighbour of the target is the point the piece left. A match also sets
    /// that direction's Available flag.
    /// </summary>
    private bool IsAdjacent(GameObject targetPoint)
    {
        var controller = targetPoint.GetComponent<BoardPointController>();
        // The fly check uses the state of the point being left, looked up through the game
        // manager.
        if (GameManager.instance.CanFly(GameManager.instance.GetPointState(previousPoint)))
            return true;
        if(targetPoint.GetComponent<BoardPointController>().PieceType == GameManager.playerSelection)
            return true;

        // Directions are tried north, south, east, west, and only the first neighbour that matches
        // has its Available flag set.
        if (controller.NorthPoint == previousPoint)
        {
            controller.NorthAvailable = true;
            return true;
        }

        if (controller.SouthPoint == previousPoint)
        {
            controller.SouthAvailable = true;
            return true;
        }

        if (controller.EastPoint == previousPoint)
        {
            controller.EastAvailable = true;
            return true;
        }

        if (controller.WestPoint == previousPoint)
        {
            controller.WestAvailable = true;
            return true;
        }

        return false;
    }

    private IEnumerator SnapBackToOriginalPosition()
    {
        var elapsedTime = 0f;
        var startingPosition = transform.position;
        var targetPosition = originalPosition;

        // With snapBackSpeed 5 and 0.02 s frames the lerp fraction climbs 0.004 per frame over
        // about 250 frames.
        while (elapsedTime < snapBackSpeed)
        {
            transform.position = Vector3.Lerp(startingPosition, targetPosition, elapsedTime / snapBackSpeed);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // The loop stops before the fraction reaches 1, so the exact original position is set at
        // the end.
        transform.position = targetPosition;
    }

    /// <summary>
    /// Clears previousPoint's type first, then finds the opponent piece at exactly the selected
    /// point and, when its removal is allowed, writes its type to the point, marks it removed and
    /// destroys it.
    /// </summary>
    private bool IsValidRemoval(GameObject selectedPoint)
    {
        previousPoint.GetComponent<BoardPointController>().PieceType = PlayerType.EMPTY;
        GameObject opponentPiece = null;
        if (pieceType == PlayerType.PLAYER_2)
        {
            // The opponent piece is found by its position matching the point's; Unity's == on
            // Vector3 allows only a tiny tolerance, so a piece further off the point is not found.
            opponentPiece = GameManager.instance.Player1s.FirstOrDefault(s => s.transform.position == selectedPoint.transform.position);

            // A piece in a mill may be taken only when every opponent piece is in one.
            if(opponentPiece != null && (!IsPieceInMill(opponentPiece, pieceType) || AreAllOpponentPiecesInMills()))
            {
                selectedPoint.GetComponent<BoardPointController>().PieceType = opponentPiece.GetComponent<PieceController>().pieceType;
                opponentPiece.GetComponent<PieceController>().hasBeenRemoved = true;
                // Destroy takes effect at the end of the frame, so opponentPiece can still be read in
                // the return expression.
                Destroy(opponentPiece);
                Debug.Log("Piece is plucked from " + selectedPoint);
            }
        }
        else
        {
            opponentPiece = GameManager.instance.Player2s.FirstOrDefault(s => s.transform.position == selectedPoint.transform.position);

            if(opponentPiece != null && (!IsPieceInMill(opponentPiece, pieceType) || AreAllOpponentPiecesInMills()))
            {
                selectedPoint.GetComponent<BoardPointController>().PieceType = opponentPiece.GetComponent<PieceController>().pieceType;
                opponentPiece.GetComponent<PieceController>().hasBeenRemoved = true;
                Destroy(opponentPiece);
                Debug.Log("Piece is plucked from " + selectedPoint);
            }
         }

        return opponentPiece != null && (!IsPieceInMill(opponentPiece, pieceType) || AreAllOpponentPiecesInMills());
    }

    private bool AreAllOpponentPiecesInMills()
    {
        // All over an empty list is true, so an opponent with no pieces left counts as fully in
        // mills.
        return pieceType == PlayerType.PLAYER_1 ? GameManager.instance.Player2s.All(p => IsPieceInMill(p, pieceType)) : GameManager.instance.Player1s.All(p => IsPieceInMill(p, pieceType));
    }

    private bool IsPieceInMill(GameObject piece, PlayerType playerType)
    {
        // Membership in the list from GetAllMillPoints decides the answer, whichever side the
        // piece belongs to.
        return GameManager.instance.GetAllMillPoints().Contains(piece);
    }

    public void CheckNoAdjacentPoints()
    {
        // Collects, as floats, the values of this class's non-public instance fields whose names
        // contain movePositionCount.
        var movePositionCountList = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(f => f.Name.Contains("movePositionCount"))
            .Select(f => (float)f.GetValue(null))
            .ToList();

        // Acts only when every collected count exceeds 100; an empty list also passes, since All
        // is then true.
        if (movePositionCountList.All(s => s > 100))
        {
            //Following code is segregate the Gems into 2 different list
            var playerPiece1 = (from GameObject playerGem1 in GameManager.instance.Player1s
                                from GameObject movePiece in GameManager.instance.MovePossiblePointsList
                                where Vector3.Distance(playerGem1.transform.position, movePiece.transform.position) < 0.15f
                                select playerGem1).ToList();


            var playerPiece2 = (from GameObject playerGem2 in GameManager.instance.Player2s
                                from GameObject movePiece in GameManager.instance.MovePossiblePointsList
                                where Vector3.Distance(playerGem2.transform.position, movePiece.transform.position) < 0.15f
                                select playerGem2).ToList();

            if (pieceType == PlayerType.PLAYER_1 && playerPiece1.Count == 0)
            {

                // Picks the index of the largest count; OrderByDescending is stable, so among
                // equal counts the lowest index wins, e.g. counts 120, 150, 150 give index 1.
                var largestPositionCount = movePositionCountList
                    .Select((v, i) => new { index = i, value = v })
                    .OrderByDescending(p => p.value)
                    .First();

                // Indexes 0 to 8 map to BallPoint1 to BallPoint9; any other index adds nothing.
                switch (largestPositionCount.index)
                {
                    case 0:
                        playerPiece1.Add(GameManager.instance.BallPoint1);
                        break;
                    case 1:
                        playerPiece1.Add(GameManager.instance.BallPoint2);
                        break;
                    case 2:
                        playerPiece1.Add(GameManager.instance.BallPoint3);
                        break;
                    case 3:
                        playerPiece1.Add(GameManager.instance.BallPoint4);
                        break;
                    case 4:
                        playerPiece1.Add(GameManager.instance.BallPoint5);
                        break;
                    case 5:
                        playerPiece1.Add(GameManager.instance.BallPoint6);
                        break;
                    case 6:
                        playerPiece1.Add(GameManager.instance.BallPoint7);
                        break;
                    case 7:
                        playerPiece1.Add(GameManager.instance.BallPoint8);
                        break;
                    case 8:
                        playerPiece1.Add(GameManager.instance.BallPoint9);
                        break;
                }
            }
            else if (pieceType == PlayerType.PLAYER_2 && playerPiece2.Count == 0)
            {
                var largestPositionCount = movePositionCountList
                    .Select((v, i) => new { index = i, value = v })
                    .OrderByDescending(p => p.value)
                    .First();

                switch (largestPositionCount.index)
                {
                    case 0:
                        playerPiece2.Add(GameManager.instance.BallPoint1);
                        break;
                    case 1:
                        playerPiece2.Add(GameManager.instance.BallPoint2);
                        break;
                    case 2:
                        playerPiece2.Add(GameManager.instance.BallPoint3);
                        break;
                    case 3:
                        playerPiece2.Add(GameManager.instance.BallPoint4);
                        break;
                    case 4:
                        playerPiece2.Add(GameManager.instance.BallPoint5);
                        break;
                    case 5:
                        playerPiece2.Add(GameManager.instance.BallPoint6);
                        break;
                    case 6:
                        playerPiece2.Add(GameManager.instance.BallPoint7);
                        break;
                    case 7:
                        playerPiece2.Add(GameManager.instance.BallPoint8);
                        break;
                    case 8:
                        playerPiece2.Add(GameManager.instance.BallPoint9);
                        break;
                }
            }
        }
    }

    public List<Move> GetPossibleMoves(GameObject piece)
    {
        var possibleMoves = new List<Move>();

        // A point qualifies when it is empty and passes IsAdjacent against previousPoint, not
        // against the piece argument, which only goes into the Move; the check may set Available
        // flags as it goes.
        foreach (var point in GameManager.instance.MovePossiblePointsList)
        {
            if (IsPointEmpty(point) && IsAdjacent(point))
            {
                possibleMoves.Add(new Move { piece = piece, destination = point });
            }
        }

        return possibleMoves;
    }

    private void RemoveOpponentPiece(GameObject pluckGem)
    {
        
    }

    /// <summary>
    /// Pairs a piece with the board point it could move to.
    /// </summary>
    public struct Move
    {
        public GameObject piece;
        public GameObject destination;
    }
}
