using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Daadi;
using System;

public partial class AIController : MonoBehaviour
{
    /// <summary>
    /// Every decision below reads the game manager's board (PlacedGems, AIPlacedGems), so this
    /// must be assigned before any turn runs.
    /// </summary>
    public MorrisGameManager gameManager; //Reference to game manager
    public RewardManager rewardManager;  //Rewwards manager
    private int playerScore = 0;
    private int AIScore = 0;
    
    void Start()
    {
        gameManager = GetComponent<MorrisGameManager>();
    }
    
    /// <summary>
    /// Entry point for the AI turn. In the placement phase the AI places a piece. Otherwise exactly
    /// three AI gems means flying, and any other count means sliding. Placement returns null even
    /// after a successful move, while moving and flying return the chosen destination.
    /// </summary>
    public GameObject DetermineMove()
    {
        GameObject movedPiece = null;

        if (gameManager.isPlacementPhase)
        {
            Debug.Log("[AI Turn] It's my turn to place!");
            movedPiece = ChoosePlacementForPiece();
        }
        else
        {
            Debug.Log("[AI Turn] It's my turn to move!");
            
            int AIPieces = gameManager.AIPlacedGems.Count;

            // Only a count of exactly three switches to flying.
            if (AIPieces == 3)
            {
                Debug.Log("[AI Turn] AI has only 3 pieces left! Time to fly.");
                movedPiece = ChooseFlyForPiece();
            }
            else
            {
                movedPiece = ChooseMoveForPiece();
            }
        }

        return movedPiece;
    }

    /// <summary>
    /// Scores every empty point and places an AI piece on the highest scorer. A point that
    /// completes a player line takes a flat 1000, and other points use mill or blocking potential.
    /// The turn is handed over here, so callers must not switch it again.
    /// </summary>
    private GameObject ChoosePlacementForPiece()
    {
        Debug.Log("[AI Placement] Evaluating best piece for placement");

        //Only eveluate from Place_Area
        var placeableTilesData = gameManager.GetPlaceableTiles();
        if (placeableTilesData == null || placeableTilesData.Count == 0)
        {
            Debug.Log("[AI placement] No placeable tiles found in the place area");
            return null;
        }

        GameObject bestDestination = null;
        // Starting at float.MinValue lets any finite score win, including negative
        // blocking-potential scores, so a non-empty tile list always yields a destination.
        float bestScore = float.MinValue;

        //Evaluate all placeable tiles using the original logic
        foreach (var emptyPoint in placeableTilesData)
        {
            float score;

            //Keep your exact scoring conditions to ensure old functionality
            if (EvaluateIfCurrentPointBlocking(emptyPoint))
            {
                score = 1000f;
                Debug.Log($"[AI Placement] Using blocking logic for {emptyPoint.name}: Score={score}");
            }
            else if (gameManager.TotalMillsFormed == 0
                     || ShouldPlaceRandomly(emptyPoint)
                     || WillFormMill(emptyPoint))
            {
                // Taken when no mill exists yet, when the random roll passes, or when this point
                // completes an AI line with two other gems. The roll passes less often the higher
                // the difficulty (29 of 100 at level 2), and only for points that would not form a
                // mill.
                score = EvaluatePointForMillPotential(emptyPoint);
                Debug.Log($"[AI Placement] Using mill potential for {emptyPoint.name}: Score={score}");
            }
            else
            {
                // Blocking potential never exceeds zero, so it loses to any positive
                // mill-potential score from another tile.
                score = EvaluatePointForBlockingPotential(emptyPoint);
                Debug.Log($"[AI Placement] Using blocking potential for {emptyPoint.name}: Score={score}");
            }

            Debug.Log($"[AI Placement] Evaluating Tile at Areapoint: {emptyPoint.name}, Score={score}");

            // Strict comparison keeps the first tile on a tie, so the order from GetPlaceableTiles
            // breaks ties.
            if (score > bestScore)
            {
                bestScore = score;
                bestDestination = emptyPoint;
            }
        }

        // If we found a valid destination, handle the move
        if (bestDestination != null)
        {
            Debug.Log($"[AI] Best place for placement: {bestDestination.name} (Score: {bestScore})");
            gameManager.AddPieceToPlayer(bestDestination, PlayerType.AI);

            // Passing null means no point is named; the turn switches a second later.
            DelayedSwitchTurn(null, PlayerType.AI);
            // Null on success as well as on failure.
            return null;
        }

        Debug.Log("[AI Placement] No valid placement found.");
        return null;
    }


    /// <summary>
    /// Same selection as placement, but over the points the AI's pieces can reach (GetPossibleMoves),
    /// scored with the moving variants; the piece that reaches the best point moves there. Returns
    /// the chosen destination.
    /// </summary>
    private GameObject ChooseMoveForPiece()
    {
        Debug.Log("[AI Placement] Evaluating best piece for placement");

        // Only evaluate the points the AI's pieces can reach
        var placeableTilesData = gameManager.AIPlacedGems.SelectMany(GetPossibleMoves).ToList();
        if (placeableTilesData == null || placeableTilesData.Count == 0)
        {
            Debug.Log("[AI Placement] No placeable tiles found in the place area.");
            return null;
        }

        GameObject bestDestination = null;
        GameObject pieceToMove = null;
        float bestScore = float.MinValue;
        
        foreach (var tileData in placeableTilesData)
        {
            GameObject tilePoint = tileData.destination;
            float score;

            // Exactly the same logic as ChoosePlacementForPiece, without fly/move restrictions
            if (EvaluateIfCurrentPointBlocking(tilePoint))
            {
                score = 1000f;
                Debug.Log($"[AI Placement] Blocking logic for {tilePoint.name}: Score = {score}");
            }
            else if (gameManager.TotalMillsFormed == 0 ||
                     ShouldPlaceRandomly(tilePoint) ||
                     (gameManager.TotalMillsFormed == 1 && MovedGemWillFormMill(tileData.piece, tilePoint)))
            {
                // The moving variant counts the AI gems on the point's mill lines.
                score = EvaluatePointForMillPotentialOnMoving(tilePoint);
                Debug.Log($"[AI Placement] Mill potential logic for {tilePoint.name}: Score = {score}");
            }
            else
            {
                // The moving variant counts the player gems on the point's mill lines.
                score = EvaluatePointForBlockingPotentialOnMoving(tilePoint);
                Debug.Log($"[AI Placement] Blocking potential logic for {tilePoint.name}: Score = {score}");
            }

            Debug.Log($"[AI Placement] Evaluating Tile: {tilePoint.name} (Score: {score})");

            if (score > bestScore)
            {
                bestScore = score;
                bestDestination = tilePoint;
                pieceToMove = tileData.piece;
            }
        }

        if (bestDestination != null)
        {
            Debug.Log($"[AI Placement] Best placement: {bestDestination.name} (Score: {bestScore})");

            UpdateGameStateAfterMove(pieceToMove, bestDestination);
            DelayedSwitchTurn(null, PlayerType.AI);
            return bestDestination;
        }

        Debug.Log("[AI Placement] No valid placement found.");
        return null;

    }


    /// <summary>
    /// With three pieces left every empty point is a move (GetPossibleMoves), so the move is
    /// chosen as any other.
    /// </summary>
    private GameObject ChooseFlyForPiece()
    {
        return ChooseMoveForPiece();
    }

    /// <summary>
    /// True when an active gem in PlacedGems, not in AIPlacedGems and not aiGem itself, lies
    /// exactly 1 or 2 units away. Distances are compared for equality, so a gem at 1.0001 does not
    /// count.
    /// </summary>
    private bool IsBlockingOpponentMill(GameObject aiGem)
    {
        // Return true if placing the AI gem here will block an opponent potential mill
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;

        bool blocking = gameManager.PlacedGems.Any(playerGem =>
            !gameManager.AIPlacedGems.Contains(playerGem) &&
            playerGem.transform.GetChild(dummyLayerIndex).gameObject.activeSelf &&
            playerGem != aiGem &&
            (Vector3.Distance(playerGem.transform.position, 
                 aiGem.transform.position) == 1f ||
             Vector3.Distance(playerGem.transform.position, 
                 aiGem.transform.position) == 2f));

        return blocking;
    }

   

    /// <summary>
    /// Score is 20 per active AI gem on a mill line through the point, 1500 more when the point
    /// completes a mill, plus 100 when getNearByPlayerGemFromPoint finds no gem. Example: two AI
    /// gems on the point's lines, no mill and no player gem near gives 2*20 + 100 = 140.
    /// </summary>
    private float EvaluatePointForMillPotential(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        // Repeats the caller's first check, so the 1000 also holds when this is called directly.
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves
        // Get neighboring points
        List<GameObject> aiNeighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem.transform.GetChild(
                       dummyLayerIndex).gameObject.activeSelf &&
                            gameManager.OnLine(aiGem, point))
            .ToList();

        List<GameObject> playerNeighbors =
            gameManager.PlacedGems.Where(playerGem =>
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf && 
                !gameManager.AIPlacedGems.Contains(playerGem) &&
                gameManager.OnLine(playerGem, point))
                .ToList();
        
        float score = 
            aiNeighbors.Count * 20f + // Formed mill possibility
            (WillFormMill(point) ? 1500f : 0) + // Completes a mill
            (gameManager.getNearByPlayerGemFromPoint(point) == null ?
                100 : 0); // no near by player

        return score;
    }

    /// <summary>
    /// True when two different active AI gems make one mill line with the point.
    /// </summary>
    private bool WillFormMill(GameObject emptyPoint)
    {
        
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        List<GameObject> neighbors =
            gameManager.AIPlacedGems.Where(aiGem =>
                aiGem.transform.GetChild(dummyLayerIndex).gameObject.activeSelf
                && gameManager.OnLine(aiGem, emptyPoint)).ToList();

        //Check for mill formation with 2 signle aligned neighbors
        if (neighbors.Count >= 2)
        {
            foreach (var n1 in neighbors)
            {
                foreach (var n2 in neighbors.Where(n => n != n1))
                {

                    if (gameManager.IsMillLine(n1, n2, emptyPoint))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as WillFormMill, except the gem being placed is left out so it cannot count as one
    /// of its own two neighbours.
    /// </summary>
    private bool MovedGemWillFormMill(
        GameObject gem, GameObject emptyPoint)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        List<GameObject> neighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem != gem)
            .Where(aiGem => 
               aiGem.transform.GetChild(dummyLayerIndex).gameObject.activeSelf
                && gameManager.OnLine(aiGem, emptyPoint)).ToList();

        //Check for mill formation with 2 signle aligned neighbors
        if (neighbors.Count >= 2)
        {
            foreach (var n1 in neighbors)
            {
                foreach (var n2 in neighbors.Where(n => n != n1))
                {

                    if (gameManager.IsMillLine(n1, n2, emptyPoint))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Score is -20 per active player gem on a mill line through the point. It drops by 50 more
    /// when the first two of those gems make one mill line with the point. Example: two such gems
    /// give -40 - 50 = -90. Only the first two list entries are compared.
    /// </summary>
    private float EvaluatePointForBlockingPotential(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem => 
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                !gameManager.AIPlacedGems.Contains(playerGem) &&
                gameManager.OnLine(playerGem, point)).ToList();
        
        float score = playerNeighbors.Count * -20f; // Negative for blocking
        
        if (playerNeighbors.Count >= 2)
        {
            //Penalize if neighbors form a straight line
            if (gameManager.IsMillLine(playerNeighbors[0], playerNeighbors[1], point))
            {
                score -= 50f; // Strong penalty for blocking a mill
            }
        }

        return score;
    }

    /// <summary>
    /// True when two active player gems make one mill line with the point, so a piece there
    /// blocks the player's mill.
    /// </summary>
    private bool EvaluateIfCurrentPointBlocking(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        //Count player points adjacent to the empty point
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem =>
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                !gameManager.AIPlacedGems.Contains(playerGem) &&
                gameManager.OnLine(playerGem, point))
            .ToList();
        
        //If there are two player gems around it, this point blocks
        if (playerNeighbors.Count >= 2)
        {
            if (playerNeighbors.Any(a => playerNeighbors.Any(b => gameManager.IsMillLine(a, b, point))))
            {
                Debug.Log("[AI] THIS POINT IS GONNA BE A BLOCKING POINT FOR PLAYER, AI SHOULD PLACE HERE!");
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts active player gems on mill lines through the point. Score is 1000 for a blocking
    /// point, else -20 per such gem, and the 50 penalty applies on top of either when the first
    /// two make one line with the point. Example: a blocking point scores 1000 - 50 = 950.
    /// </summary>
    private float EvaluatePointForBlockingPotentialOnMoving(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem => 
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                !gameManager.AIPlacedGems.Contains(playerGem) &&
                gameManager.OnLine(playerGem, point)).ToList();
        
        float score = EvaluateIfCurrentPointBlocking(point) 
            ? 1000f  // High priority for blocking
            : playerNeighbors.Count * -20f;

        if (playerNeighbors.Count >= 2)
        {
            //Penalize if neighbors form a straight line
            if (gameManager.IsMillLine(playerNeighbors[0], playerNeighbors[1], point))
            {
                score -= 50f; // More penalty for directly blocking a move
            }
        }
        return score;
    }
    
    /// <summary>
    /// Every active AI gem on a mill line through the point adds 20. Example: two such gems give
    /// 40, or 140 with no player gem next to the point.
    /// </summary>
    private float EvaluatePointForMillPotentialOnMoving(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves

        // Get neighboring points
        List<GameObject> aiNeighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem.transform.GetChild(
                dummyLayerIndex).gameObject.activeSelf &&
                gameManager.OnLine(aiGem, point))
            .ToList();

        List<GameObject> playerNeighbors =
            gameManager.PlacedGems.Where(playerGem =>
                    playerGem.transform.GetChild(
                        dummyLayerIndex).gameObject.activeSelf && 
                    !gameManager.AIPlacedGems.Contains(playerGem))
                .ToList();

        float score = 
            aiNeighbors.Count * 20f +  //Formed mill possibility
            (gameManager.getNearByPlayerGemFromPoint(point) == null ?
                        100 : 0); //no near by player

        return score;
    }

    /// <summary>
    /// Linear slide over one second of scaled time; a time scale of zero halts it. The final
    /// assignment lands exactly on the target, since the last loop frame stops short of t = 1.
    /// </summary>
    private System.Collections.IEnumerator MovePieceSmoothly(GameObject piece, Vector3 targetPosition)
    {
        float startTime = Time.time;
        float duration = 1.0f;
        Vector3 startPosition = piece.transform.position;

        while (Time.time - startTime < duration)
        {
            piece.transform.position = Vector3.Lerp(startPosition, targetPosition, (Time.time - startTime) / duration);
            yield return null;
        }

        piece.transform.position = targetPosition;
    }

    /// <summary>
    /// Moves the AI piece from its point to the destination on the board.
    /// </summary>
    private void UpdateGameStateAfterMove(GameObject piece, GameObject destination)
    {
        gameManager.MovePieceTo(piece, destination, PointState.Ai);
    }

    /// <summary>
    /// Switches the turn a second later, once the move has been seen.
    /// </summary>
    private void DelayedSwitchTurn(GameObject point, PlayerType playerType)
    {
        IEnumerator SwitchLater()
        {
            yield return new WaitForSeconds(1f);
            gameManager.SwitchTurn();
        }
        StartCoroutine(SwitchLater());
    }

    /// <summary>
    /// The gem is chosen before the state check. Removal and the turn switch happen only in the
    /// RemoveGem state; otherwise nothing changes.
    /// </summary>
    public void AIRemovingPlayerGem()
    {
        //Choose best gem to be removed strategically
        GameObject gemToRemove = FindStrategicPlayerGemToRemove();
        
        if (gameManager.MainPieceState == MorrisGameManager.MainPieceStates.RemoveGem)
        {
            gameManager.RemoveGemFromPlayer(gemToRemove);
            gameManager.IncrementAIScore();
            Debug.Log($"AI removed player's gem {gemToRemove.name}");
            // Remove the gem
            DelayedSwitchTurn(null, PlayerType.AI);
        }
    }

    
    /// <summary>
    /// Prefers player gems that DoesGemHelpFormMill rejects and takes the one with the highest
    /// removal score. If every gem helps form a mill, it takes the lowest score instead. Ties keep
    /// list order because LINQ ordering is stable.
    /// </summary>
    private GameObject FindStrategicPlayerGemToRemove()
    {
        List<GameObject> playerGems = gameManager.PlacedGems
            .Where(gem => gem != null && 
                          !gameManager.AIPlacedGems.Contains(gem)).ToList();
        
        List<GameObject> nonMillPlayerGems = playerGems
            .Where(gem => !DoesGemHelpFormMill(gem))
            .ToList();

        Debug.Log($"Non-mill player gems: {string.Join(", ", nonMillPlayerGems.Select(g => g.name))}");
        
        if (nonMillPlayerGems.Count > 0)
        {
            // Weight gems based on their potential
            // Example: Close to AI's pieces or forming threats
            var bestGemToRemove = nonMillPlayerGems
                .OrderByDescending(EvaluateGemForRemoval)
                .FirstOrDefault();
        
            return bestGemToRemove;
        }
        else
        {
            Debug.Log("All player gems are part of mills!");
            // If all gems form mills, choose the least strategic gem
            //(far from AI pieces and not as flexible)
            var bestGemToRemove = playerGems
                .OrderBy(EvaluateGemForRemoval) 
                .FirstOrDefault();
            
            Debug.Log($"strategically useless {bestGemToRemove.name}");
            return bestGemToRemove;
        }
    }

    /// <summary>
    /// -50 when the gem is in a mill, plus 20 for each AI gem on a mill line with it. Example: a
    /// gem in a mill with three AI gems on its lines scores -50 + 60 = 10.
    /// </summary>
    private float EvaluateGemForRemoval(GameObject gem)
    {
        //Higher score = better to removw
        float score = 0;
        
        //If the gem helps form a potential mill, reduce score
        if (DoesGemHelpFormMill(gem))
            score -= 50;
        
        //If this gem is near AIcpieces, increase score
        HashSet<GameObject> uniqueAINeighbors = new HashSet<GameObject>();

        foreach (GameObject aiGem in gameManager.AIPlacedGems)
        {
                //Check if they align on a mill line
                if (gameManager.OnLine(gem, aiGem))
                {
                    uniqueAINeighbors.Add(aiGem);
                }
            
        }

        int aiNeighborCount = uniqueAINeighbors.Count;
        score += aiNeighborCount * 20;
        
        return score;
    }

    /// <summary>
    /// True when the gem stands in a mill, which protects it while its side has gems outside one.
    /// </summary>
    private bool DoesGemHelpFormMill(GameObject gem)
    {
        return gameManager.GetAllMillPoints().Contains(gem); // mill formed!
    }
    

    /// <summary>
    /// In the MoveGem state the base score is the moving mill potential. A blocking destination
    /// adds 50, and the mill branch adds 30 whenever no mill exists yet, since DoesMoveFormMill is
    /// then true. Example: a blocking move in MoveGem with no mills gives 1000 + 50 + 30 = 1080.
    /// </summary>
    private float EvaluateMove(Move move)
    {
        // Evaluate a single move
        float score = 0;
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;

        if (gameManager.MainPieceState == 
            MorrisGameManager.MainPieceStates.MoveGem)
        {
            //Calculate score based on the current mill potential
            score = EvaluatePointForMillPotentialOnMoving(move.destination);
        }

        //Special cases
        if (EvaluateIfCurrentPointBlocking(move.destination))
            score += 50; //Blocks opponent's mill

        if (gameManager.TotalMillsFormed == 0 ||
            DoesMoveFormMill(move) ||
            (gameManager.TotalMillsFormed == 1 && 
             MovedGemWillFormMill(
                 move.piece, move.destination)))
        {
            score += 30; //Forms a new mill
        }
        else if (DoesMoveBlockOpponentMill(move))
        {
            // Uses the same blocking test as the +50 above, so a blocking move that forms no mill
            // gains both bonuses.
            score += 15; //Blocks opponenent's mill
        }
        else
        {
            score -= 2; //Other moves are less effective
        }

        return score;
    }
    
    //Get the list of possible moves for a gem
    private List<Move> GetPossibleMoves(GameObject piece)
    {
        // Every move is a fly move in the MoveGem state with exactly three AI gems, and in any
        // other state. Otherwise, a piece with an active layer may go to any empty neighbour.
        List<Move> moves = new List<Move>();
        int dummyLayerIndex = 
            gameManager.pieceLayerIndex;
        
        if (gameManager.MainPieceState == 
            MorrisGameManager.MainPieceStates.MoveGem)
        {
            //If AI has only 3 pieces, fly is allowed
            if (gameManager.AIPlacedGems.Count == 3)
                return GetPossibleFlyMoves(piece);
                
            if (piece.transform.GetChild(dummyLayerIndex).gameObject.activeSelf)
            {
                foreach (var point in 
                         gameManager.adjacentPoints[piece].Where(p =>
                             !p.transform.GetChild(
                                 dummyLayerIndex).gameObject.activeSelf))
                {
                        moves.Add(new Move { piece = piece, destination = point });
                }
            }
        }
        else //Assuming fly mode for simplicity 
            return GetPossibleFlyMoves(piece);
        
        return moves;
    }
    
    //Get possible fly moves (all empty points)
    private List<Move> GetPossibleFlyMoves(GameObject piece)
    {
        List<Move> moves = new List<Move>();
        
        // Add all empty points as potential fly destinations
        foreach (var point in gameManager.GetPlaceableTiles())
        {
            moves.Add(new Move { piece = piece, destination = point });
        }
        
        return moves;
    }
    
    //Determine whether a given move forms a mill
    private bool DoesMoveFormMill(Move move)
    {
        return gameManager.TotalMillsFormed == 0 || 
               MovedGemWillFormMill(move.piece, move.destination);
    }
    
    //Determine if a move blocks an opponent's potential mill
    private bool DoesMoveBlockOpponentMill(Move move)
    {
        // 1. Find out if the gem we're moving is on the same line as an opponent's gem

        //2. If moving that gem to move.destination would break the line 
        // (i.e. the line originally was (opponentGem, movingGem, X), 
        // and your plan is to place your AI gem in that line), that counts as “blocking”.
        return EvaluateIfCurrentPointBlocking(move.destination);
    }

    //handles the randomness: the higher the AI's difficulty, the less often
    private bool ShouldPlaceRandomly(GameObject point)
        => UnityEngine.Random.Range(0, 100) > 50 + 10 * gameManager.aiDifficultyLevel && !WillFormMill(point);

    /// <summary>
    /// Copies of this struct share the same List instance, so adding a move through one copy shows
    /// in all.
    /// </summary>
    private struct PieceWithMoves  // NEW: Track pieces AND their moves
    {
        public GameObject Piece;   // The actual AI piece
        public List<Move> Moves;   // Valid moves for this piece
        
        public PieceWithMoves(
            GameObject piece, List<Move> moves)  // NEW: Constructor
        {
            Piece = piece;
            Moves = moves;
        }
    }

    /// <summary>
    /// Copies of a Move share the same GameObjects.
    /// </summary>
    private struct Move
    {
        public GameObject piece;     // Which piece to move
        public GameObject destination; // Where to move it
    }
}
