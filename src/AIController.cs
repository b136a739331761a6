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
    /// Every decision below reads and rewrites the game manager's shared lists (PlacedGems,
    /// AIPlacedGems), so this must be assigned before any turn runs.
    /// </summary>
    public MorrisGameManager gameManager; //Reference to game manager
    public RewardManager rewardManager;  //Rewwards manager
    private int playerScore = 0;
    private int AIScore = 0;
    
    void Start()
    {
    }
    
    /// <summary>
    /// Entry point for the AI turn. In the placement phase the AI places a piece. Otherwise exactly
    /// three AI gems means flying, and any other count means sliding. Placement returns null even
    /// after a successful move, while moving and flying return the chosen destination.
    /// </summary>
    public GameObject DetermineMove()
    {
        float currentFrame = Time.frameCount;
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

            // Only a count of exactly three switches to flying. FindUnplacedAIPiece can remove
            // gems from AIPlacedGems, so this count may differ on the next turn.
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
    /// Scores every tile from the AI place area and moves one unplaced AI gem to the highest
    /// scorer. A point that completes a player line takes a flat 1000, and other points use mill or
    /// blocking potential. The turn is handed over here, so callers must not switch it again.
    /// </summary>
    private GameObject ChoosePlacementForPiece()
    {
        Debug.Log("[AI Placement] Evaluating best piece for placement");

        GameObject unplacedPiece = FindUnplacedAIPiece();
        if (unplacedPiece == null)
        {
            Debug.Log("[AI Placement] No unplaced pieces found.");
            return null;
        }

        //Only eveluate from Place_Area
        var placeableTilesData = gameManager.aiAreaController
            .GetPlaceableTiles();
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
        foreach (var tileData in placeableTilesData)
        {
            GameObject emptyPoint = tileData.pointObject;
            float score;

            //Keep your exact scoring conditions to ensure old functionality
            if (EvaluateIfCurrentPointBlocking(emptyPoint))
            {
                score = 1000f;
                Debug.Log($"[AI Placement] Using blocking logic for {emptyPoint.name}: Score={score}");
            }
            else if (gameManager.TotalMillsFormed == 0
                     || ShouldPlaceRandomly(emptyPoint)
                     || (gameManager.TotalMillsFormed == 1
                         && NewGameNPointWillFormMill(unplacedPiece, emptyPoint)))
            {
                // Taken when no mill exists yet, when the random roll passes, or when exactly one
                // mill exists and this point completes an AI line with two other gems. The roll is
                // Random.Range(0, 100) > 70, which holds for 71 to 99: 29 of 100 outcomes, and
                // only for points that would not form a mill.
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

            // Captured before anything moves, because UpdateGameStateAfterMove finds the vacated
            // point by matching this position within 0.1.
            Vector3 oldPosition = unplacedPiece.transform.position;
            Vector3 newPosition = bestDestination.transform.position;

            PointController bestDestController = 
                bestDestination.GetComponent<PointController>();
            
            if (bestDestController != null)
            {
                //Reuse the "deactivate old point" logic
                gameManager.PlaceSlotManager.ActivateDeactivatePoint(
                    bestDestController, false);
                Debug.Log($"Deactivated any old path gem on {bestDestController.name}");
            }
            
            // Must start before UpdateGameStateAfterMove. The coroutine records its start position
            // during this call, before the state update snaps the piece to newPosition. Reversed,
            // start and target would match and the piece would jump instead of sliding over one
            // second.
            StartCoroutine(MovePieceSmoothly(unplacedPiece, newPosition));
            
            // Use your original function to update states (old_gem logic+ new for AIAreap points
            UpdateGameStateAfterMove(unplacedPiece, oldPosition, newPosition);

            PointController pointController = 
                bestDestination.GetComponent<PointController>();
            if (pointController != null)
            {
                Debug.Log($"sorry  you are here to place the gem {unplacedPiece.name} ");
                // Only placement registers the destination with the AI side; moving and flying do
                // not call this.
                gameManager.AddPieceToPlayer(bestDestination, PlayerType.AI);
            }

            // Passing null means no PointController is disabled. The turn switches at once, while
            // the one-second slide is still running.
            DelayedSwitchTurn(null, PlayerType.AI);
            // Null on success as well as on failure.
            return null;
        }

        Debug.Log("[AI Placement] No valid placement found.");
        return null;
    }


    /// <summary>
    /// Same selection as placement, but scored with the moving variants and without registering the
    /// point through AddPieceToPlayer. Returns the chosen destination.
    /// </summary>
    private GameObject ChooseMoveForPiece()
    {
        Debug.Log("[AI Placement] Evaluating best piece for placement");

        GameObject unplacedPiece = FindUnplacedAIPiece();
        if (unplacedPiece == null)
        {
            Debug.Log("[AI Placement] No unplaced pieces found.");
            return null;
        }

        // Only evaluate placeable tiles from the Place_Area
        var placeableTilesData = gameManager.aiAreaController.GetPlaceableTiles();
        if (placeableTilesData == null || placeableTilesData.Count == 0)
        {
            Debug.Log("[AI Placement] No placeable tiles found in the place area.");
            return null;
        }

        GameObject bestDestination = null;
        float bestScore = float.MinValue;
        
        foreach (var tileData in placeableTilesData)
        {
            GameObject tilePoint = tileData.pointObject;
            float score;

            // Exactly the same logic as ChoosePlacementForPiece, without fly/move restrictions
            if (EvaluateIfCurrentPointBlocking(tilePoint))
            {
                score = 1000f;
                Debug.Log($"[AI Placement] Blocking logic for {tilePoint.name}: Score = {score}");
            }
            else if (gameManager.TotalMillsFormed == 0 ||
                     ShouldPlaceRandomly(tilePoint) ||
                     (gameManager.TotalMillsFormed == 1 && NewGameNPointWillFormMill(unplacedPiece, tilePoint)))
            {
                // The moving variant counts every active AI gem regardless of distance, so only
                // its no-nearby-player bonus separates one tile from another.
                score = EvaluatePointForMillPotentialOnMoving(tilePoint);
                Debug.Log($"[AI Placement] Mill potential logic for {tilePoint.name}: Score = {score}");
            }
            else
            {
                // The moving variant counts gems farther than two units, not nearer ones.
                score = EvaluatePointForBlockingPotentialOnMoving(tilePoint);
                Debug.Log($"[AI Placement] Blocking potential logic for {tilePoint.name}: Score = {score}");
            }

            Debug.Log($"[AI Placement] Evaluating Tile: {tilePoint.name} (Score: {score})");

            if (score > bestScore)
            {
                bestScore = score;
                bestDestination = tilePoint;
            }
        }

        if (bestDestination != null)
        {
            Debug.Log($"[AI Placement] Best placement: {bestDestination.name} (Score: {bestScore})");

            Vector3 oldPosition = unplacedPiece.transform.position;
            Vector3 newPosition = bestDestination.transform.position;

            PointController bestDestController = 
                bestDestination.GetComponent<PointController>();
            
            if (bestDestController != null)
            {
                //Reuse the "deactivate old point" logic
                gameManager.PlaceSlotManager.ActivateDeactivatePoint(
                    bestDestController, false);
                Debug.Log($"Deactivated any old path gem on {bestDestController.name}");
            }
            
            StartCoroutine(MovePieceSmoothly(unplacedPiece, newPosition));
            UpdateGameStateAfterMove(unplacedPiece, oldPosition, newPosition);
            DelayedSwitchTurn(null, PlayerType.AI);
            return bestDestination;
        }

        Debug.Log("[AI Placement] No valid placement found.");
        return null;

    }

    /// <summary>
    /// No scoring here: the destination comes straight from FreePointDetection. If that is
    /// unassigned, the null-conditional yields null and the turn is not switched.
    /// </summary>
    private GameObject ChooseFlyForPiece()
    {
        GameObject unplacedPiece = FindUnplacedAIPiece();
    
        if (unplacedPiece == null)
        {
            Debug.Log("[AI] No unplaced pieces available to fly.");
            return null;
        }
        
        GameObject bestDestination = 
            gameManager.FreePointDetection?.GetBestFreePointPosition();
        if (bestDestination == null)
        {
            Debug.Log("[AI] No valid free point found for flying.");
            return null;
        }

        Debug.Log($"[AI Fly] Flying piece to {bestDestination.name})");

        Vector3 oldPosition = unplacedPiece.transform.position;
        Vector3 newPosition = bestDestination.transform.position;
        
        PointController bestDestController = 
            bestDestination.GetComponent<PointController>();
        
        //If the old destination was occupied by a path gem, show it at center 
        //and mark as AI control
        if (bestDestController != null)
        {
            //Reuse the "deactivate old point" logic
            gameManager.PlaceSlotManager.ActivateDeactivatePoint(
                bestDestController, false);
            Debug.Log($"Deactivated any old path gem on {bestDestController.name}");
        }
        
        // Move piece smoothly
        StartCoroutine(MovePieceSmoothly(unplacedPiece, newPosition));

        // Update game state (remove from old spot, add to new spot)
        UpdateGameStateAfterMove(unplacedPiece, oldPosition, newPosition);
        DelayedSwitchTurn(null, PlayerType.AI);
        return bestDestination;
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
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;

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
    /// Score is 20 per active AI gem within two units, plus 100 when getNearByPlayerGemFromPoint
    /// finds no gem. Example: two AI gems nearby and no player gem near gives 2*20 + 100 = 140.
    /// </summary>
    private float EvaluatePointForMillPotential(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        // Repeats the caller's first check, so the 1000 also holds when this is called directly.
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves
        // Get neighboring points
        List<GameObject> aiNeighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem.transform.GetChild(
                       dummyLayerIndex).gameObject.activeSelf &&
                            Vector3.Distance(aiGem.transform.position, 
                                point.transform.position) <= 2)
            .ToList();

        List<GameObject> playerNeighbors =
            gameManager.PlacedGems.Where(playerGem =>
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf && 
                !gameManager.AIPlacedGems.Contains(playerGem) &&
                Vector3.Distance(playerGem.transform.position, 
                    point.transform.position) <= 2)
                .ToList();
        
        float score = 
            aiNeighbors.Count * 20f + // Formed mill possibility
            (gameManager.getNearByPlayerGemFromPoint(point) == null ?
                100 : 0); // no near by player

        return score;
    }

    /// <summary>
    /// True when two different active AI gems lie within two units of the point and the three
    /// rounded (x, z) positions are all distinct. Height is ignored. Example: gems at (0, 0) and
    /// (2, 0) with the point at (1, 0) give three distinct positions.
    /// </summary>
    private bool WillFormMill(GameObject emptyPoint)
    {
        
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        List<GameObject> neighbors =
            gameManager.AIPlacedGems.Where(aiGem =>
                aiGem.transform.GetChild(dummyLayerIndex).gameObject.activeSelf
                && Vector3.Distance(aiGem.transform.position, 
                    emptyPoint.transform.position) <= 2).ToList();

        //Check for mill formation with 2 signle aligned neighbors
        if (neighbors.Count >= 2)
        {
            foreach (var n1 in neighbors)
            {
                foreach (var n2 in neighbors.Where(n => n != n1))
                {
                    //Add new gem coordinates(x, z) into the set and count
                    var coordinates = new HashSet<Vector2>
                    {
                        new Vector2(Mathf.Round(n1.transform.position.x), 
                            Mathf.Round(n1.transform.position.z)),
                        new Vector2(Mathf.Round(n2.transform.position.x), 
                            Mathf.Round(n2.transform.position.z)),
                        new Vector2(Mathf.Round(emptyPoint.transform.position.x),
                            Mathf.Round(emptyPoint.transform.position.z))
                    };

                    // Three means no two of the rounded positions coincide.
                    if (coordinates.Count == 3)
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
    private bool NewGameNPointWillFormMill(
        GameObject gem, GameObject emptyPoint)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        List<GameObject> neighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem != gem)
            .Where(aiGem => 
               aiGem.transform.GetChild(dummyLayerIndex).gameObject.activeSelf
                && Vector3.Distance(aiGem.transform.position, 
                    emptyPoint.transform.position) <= 2).ToList();

        //Check for mill formation with 2 signle aligned neighbors
        if (neighbors.Count >= 2)
        {
            foreach (var n1 in neighbors)
            {
                foreach (var n2 in neighbors.Where(n => n != n1))
                {
                    //Add new gem coordinates(x, z) into the set and count
                    var coordinates = new HashSet<Vector2>
                    {
                        new Vector2(Mathf.Round(n1.transform.position.x), 
                            Mathf.Round(n1.transform.position.z)),
                        new Vector2(Mathf.Round(n2.transform.position.x), 
                            Mathf.Round(n2.transform.position.z)),
                        new Vector2(Mathf.Round(emptyPoint.transform.position.x),
                            Mathf.Round(emptyPoint.transform.position.z))
                    };

                    if (coordinates.Count == 3)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Score is -20 per active gem in PlacedGems within two units. It drops by 50 more when the
    /// first two of those gems have x values within 1 of each other. Example: two such gems with
    /// equal x give -40 - 50 = -90. Only the first two list entries are compared.
    /// </summary>
    private float EvaluatePointForBlockingPotential(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem => 
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                Vector3.Distance(playerGem.transform.position, 
                    point.transform.position) <= 2).ToList();
        
        float score = playerNeighbors.Count * -20f; // Negative for blocking
        
        if (playerNeighbors.Count >= 2)
        {
            var coords = new[]
            {
                new Vector2(Mathf.Round(playerNeighbors[0].transform.position.x), 
                    Mathf.Round(playerNeighbors[0].transform.position.z)),
                new Vector2(Mathf.Round(playerNeighbors[1].transform.position.x), 
                    Mathf.Round(playerNeighbors[1].transform.position.z)),
                new Vector2(Mathf.Round(point.transform.position.x), 
                    Mathf.Round(point.transform.position.z))
            };

            //Penalize if neighbors form a straight line
            if (Math.Abs(playerNeighbors[0].transform.position.x - 
                         playerNeighbors[1].transform.position.x) < 1f)
            {
                score -= 50f; // Strong penalty for blocking a mill
            }
        }

        return score;
    }

    /// <summary>
    /// True only for exactly two active gems within two units whose rounded positions differ from
    /// each other and from the point. Three or more neighbours return false. Every gem in
    /// PlacedGems counts, whatever its side.
    /// </summary>
    private bool EvaluateIfCurrentPointBlocking(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        //Count player points adjacent to the empty point
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem =>
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                Vector3.Distance(playerGem.transform.position, 
                    point.transform.position) <= 2)
            .ToList();
        
        //If there are two player gems around it, this point blocks
        if (playerNeighbors.Count == 2)
        {
            var coords = new[]
            {
                new Vector2(Mathf.Round(playerNeighbors[0].transform.position.x), 
                    Mathf.Round(playerNeighbors[0].transform.position.z)),
                new Vector2(Mathf.Round(playerNeighbors[1].transform.position.x), 
                    Mathf.Round(playerNeighbors[1].transform.position.z)),
                new Vector2(Mathf.Round(point.transform.position.x), 
                    Mathf.Round(point.transform.position.z))
            };
            HashSet<Vector2> formingCoordinates = new HashSet<Vector2>(coords);

            if (formingCoordinates.Count == 3)
            {
                Debug.Log("[AI] THIS POINT IS GONNA BE A BLOCKING POINT FOR PLAYER, AI SHOULD PLACE HERE!");
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts active gems farther than two units away. Score is 1000 for a blocking point, else -20
    /// per such gem, and the 50 penalty applies on top of either. Example: a blocking point whose
    /// first two distant gems share z scores 1000 - 50 = 950.
    /// </summary>
    private float EvaluatePointForBlockingPotentialOnMoving(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        List<GameObject> playerNeighbors = gameManager.PlacedGems
            .Where(playerGem => 
                playerGem.transform.GetChild(
                    dummyLayerIndex).gameObject.activeSelf &&
                Vector3.Distance(playerGem.transform.position, 
                    point.transform.position) > 2).ToList();
        
        float score = EvaluateIfCurrentPointBlocking(point) 
            ? 1000f  // High priority for blocking
            : playerNeighbors.Count * -20f;

        if (playerNeighbors.Count >= 2)
        {
            //Penalize if neighbors form a straight line
            if (Math.Abs(playerNeighbors[0].transform.position.x - 
                         playerNeighbors[1].transform.position.x) < 0.1f
                || Math.Abs(playerNeighbors[0].transform.position.z - 
                            playerNeighbors[1].transform.position.z) < 0.1f)
            {
                score -= 50f; // More penalty for directly blocking a move
            }
        }
        return score;
    }
    
    /// <summary>
    /// Every active AI gem adds 20 whatever its distance, so this part is the same for all points
    /// in one turn. Example: five AI gems give 100, or 200 with no player gem near the point.
    /// </summary>
    private float EvaluatePointForMillPotentialOnMoving(GameObject point)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        if (EvaluateIfCurrentPointBlocking(point))
            return 1000f; //Prioritize blocking over other moves

        // Get neighboring points
        List<GameObject> aiNeighbors = gameManager.AIPlacedGems
            .Where(aiGem => aiGem.transform.GetChild(
                dummyLayerIndex).gameObject.activeSelf)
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
    /// Returns the first AI gem that is still off the board and accepted by ShouldConsiderPiece, or
    /// null. As a side effect, untagged gems sitting on an AI place point are removed from
    /// AIPlacedGems, which changes the count DetermineMove uses for flying.
    /// </summary>
    private GameObject FindUnplacedAIPiece()
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;

        //Step 1: Select all AI-placed gems in the hierarchy
        var startingAllAIGems = gameManager.AIPlacedGems
            .Where(gem => gem != null && 
                          //Valid area + dummy layer 
                          gameManager.AreaController.IsValidForUnplaced(gem))
            .ToList();

        // Step 1.5: Remove tile-registered, untagged gems 
        //           from AIPlacedGems (physical tile only)
        var tileRegisteredGems = startingAllAIGems
            .Where(gem => gem.transform.childCount > 0 &&
                          //Same logic as IsNotNearAIPlacedPoint, 
                          //but reversed for "found near a tile"
                          //i.e. check if any aiPlacePoints child‐GameObject 
                          //is near gem
                          gameManager.AreaRegistry.aiPlacePoints.Any(tileObj =>
                              Vector3.Distance(tileObj.transform.position, 
                                  gem.transform.position) < 0.1f
                          )
            )
            .ToList();

        // The loop walks a copied list, so removing from AIPlacedGems inside it cannot break the
        // enumeration.
        foreach (var tileGem in tileRegisteredGems)
        {
            if (tileGem != null && 
                //Untagged
                gameManager.AreaController.IsNotTagged(tileGem))
            {
                gameManager.AIPlacedGems.Remove(tileGem);
            }
        }

        //Step 2: Now filter again: only the truly “unplaced” gems remain
        var unplacedAIGems = gameManager.AIPlacedGems
            .Where(gem =>
                gem != null &&
                gameManager.AreaController.IsValidForUnplaced(gem) &&
                gameManager.AreaController.IsNotNearPlayerPlacedPoint(gem) &&
                gameManager.AreaController.IsNotNearAIPlacedPoint(gem) &&
                gameManager.AreaController.IsNotTagged(gem)
            )
            .ToList();

        //Step 3: Ask Acently if we can actually consider each remaining gem
        foreach (var gem in unplacedAIGems)
        {
            // AIPlacedGems order decides which gem moves. Every caller returns without switching
            // the turn when this yields null.
            if (ShouldConsiderPiece(gem))
                return gem; //  Return the first that passes
        }

        //If none pass Acently, return null
        return null;
    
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
    /// Frees the first PlacedGems entry within 0.1 of the old position, then records the piece at
    /// its new position. The Contains check keeps the piece in PlacedGems at most once.
    /// </summary>
    private void UpdateGameStateAfterMove(GameObject piece, Vector3 oldPosition, Vector3 newPosition)
    {
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        //Remove from old spot
        GameObject oldPoint = gameManager.PlacedGems.FirstOrDefault(point => 
            Vector3.Distance(point.transform.position, oldPosition) < 0.1f);
        if (oldPoint != null)
        {
            Transform hiddenLayer = 
                oldPoint.transform.GetChild(dummyLayerIndex);
            if (hiddenLayer != null)
            {
                // Reactivate non-AI gems
                var gems = gameManager.PlacedGems
                    .Where(g => g != null && g.CompareTag(gameManager.gemTag) 
                                && !gameManager.AreaController.IsPlaced(g)).ToList();
                foreach (var g in gems)
                    g.SetActive(true);
                hiddenLayer.gameObject.SetActive(false);
                gameManager.AridaPlacedPlayer.TagLayerDeactivation(oldPoint);
            }
            //Just in case its in main_scene and region_change true 
            gameManager.AreaController.MoveToObsoletedAndTagChildren(piece, oldPoint);
        }

        //Move to new spot
        piece.transform.position = newPosition;
        if (!gameManager.PlacedGems.Contains(piece))
            gameManager.PlacedGems.Add(piece);
        
        gameManager.AreaController.MoveToNormalAndTagChildren(piece, newPosition);
    }

    /// <summary>
    /// Disables the given point's PointController, if any, then switches the turn straight away;
    /// nothing is delayed.
    /// </summary>
    private void DelayedSwitchTurn(GameObject point, PlayerType playerType)
    {
        PointController pointController = 
            point != null ? point.GetComponent<PointController>() : null;
        
        if (pointController != null)
            pointController.enabled = false;
        
        gameManager.SwitchTurn();
    }

   
    /// <summary>
    /// The gem is chosen before the state check. Removal and the turn switch happen only in the
    /// RemoveGem state; otherwise nothing changes.
    /// </summary>
    private void AIRemovingPlayerGem()
    {
        //Choose best gem to be removed strategically
        GameObject gemToRemove = FindStrategicPlayerGemToRemove();
        
        if (gameManager.MainPieceState == MorrisGameManager.MainPieceStates.RemoveGem)
        {
            gameManager.RemoveGemFromPlayer(gemToRemove);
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
    /// -50 when the gem helps form a mill, plus 20 for each gemTiles entry whose x or z is within
    /// 0.1 of the gem's. Example: a mill-helping gem aligned with three entries scores -50 + 60 =
    /// 10. The set counts each entry once even when both axes match.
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

        foreach (GameObject line in 
                 gameManager.OpponentAreaController.playerPlaceArea.gemTiles)
        {
            Vector3 gemPosition = gem.transform.position;
            Vector3 tilePosition = line.transform.position;
    
                //Check if they align horizontally
                if (Math.Abs(gemPosition.x - tilePosition.x) < 0.1f || 
                    Math.Abs(gemPosition.z - tilePosition.z) < 0.1f)
                {
                    uniqueAINeighbors.Add(line);
                }
            
        }

        int aiNeighborCount = uniqueAINeighbors.Count;
        score += aiNeighborCount * 20;
        
        return score;
    }

    /// <summary>
    /// The gem finds itself at distance zero, so one other gem within two units is enough to return
    /// true. Only distance is checked; neither line nor owner is.
    /// </summary>
    private bool DoesGemHelpFormMill(GameObject gem)
    {
        //Get neighboring positions along the possible mill lines
        List<GameObject> neighbors = gameManager.PlacedGems
            .Where(otherGem =>
                Vector3.Distance(otherGem.transform.position, 
                    gem.transform.position) <= 2)
            .ToList();

        //If there are enough neighbors already, this might be a helping gem
        return neighbors.Count >= 2; // mill formed!
    }
    

    /// <summary>
    /// Expects the child at the hidden gems layer index to hold, as its third child, the
    /// IntersectionController. Both that controller and the piece's PointController get the new
    /// state before the material is refreshed.
    /// </summary>
    private void UpdateIntersectionPointState(
        GameObject piece, PointState newState)
    {
        // Get the index of the hidden gems layer
        int hiddenGemIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;

        //Access the hidden gems child inside the intersection point
        Transform hiddenGemsLayer = 
            piece.transform.GetChild(hiddenGemIndex).gameObject.transform;
        Transform hiddenMaterialChange = 
            hiddenGemsLayer.transform.GetChild(2).gameObject.transform;
        IntersectionController intersectionController = 
            hiddenMaterialChange.GetComponent<IntersectionController>();
        PointController pointController = 
            piece.GetComponent<PointController>();

        if (intersectionController != null)
        {
            //Update the state in the IntersectionController
            intersectionController.pointState = newState;

            //Set its point state, so that any placement or movement happens accordingly
            pointController.pointState = newState;

            //Change the material for AI (white color)
            intersectionController.ChangeMaterial();
        }
        else
        {
            Debug.LogWarning(
                $"{piece.name} does not have an IntersectionController attached.");
        }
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
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;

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
             NewGameNPointWillFormMill(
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
        // other state. Otherwise, a piece with an active layer may target any active non-AI
        // PlacedGems entry exactly two units away, or one whose middle point has an inactive
        // layer.
        List<Move> moves = new List<Move>();
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        if (gameManager.MainPieceState == 
            MorrisGameManager.MainPieceStates.MoveGem)
        {
            //If AI has only 3 pieces, fly is allowed
            if (gameManager.AIPlacedGems.Count == 3)
                return GetPossibleFlyMoves(piece);
                
            if (piece.transform.GetChild(dummyLayerIndex).gameObject.activeSelf)
            {
                foreach (var point in 
                         gameManager.PlacedGems.Where(p =>
                             p != null && 
                             !gameManager.AIPlacedGems.Contains(p) &&
                             p.transform.GetChild(
                                 dummyLayerIndex).gameObject.activeSelf))
                {
                    //Check if there is exactly one free point between two neighboring
                    bool direct = Vector3.Distance(piece.transform.position, point.transform.position) == 2f;
                    
                    GameObject middlePoint = 
                        gameManager.getMiddlePoint(piece, point);
                    
                    bool indirect = middlePoint != null &&
                        !middlePoint.gameObject.transform.GetChild(
                                dummyLayerIndex).gameObject.activeSelf;
                    
                    //Add the move if it denotes only one free point between them
                    if (direct || indirect)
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
        // Destinations are every active non-AI PlacedGems entry plus one point from
        // spawnFreePoint, appended last. The piece is passed as excludePiece only while its hidden
        // layer is active.
        int dummyLayerIndex = 
            gameManager.AreaController.aiPlaceArea.aiHiddenGemsLayerIndex;
        
        GameObject excludePiece = piece.transform.GetChild(
            dummyLayerIndex).gameObject.activeSelf ? piece : null;
        GameObject newFreePoint = 
            gameManager.spawnFreePoint(excludePiece);
        
        List<Move> moves = new List<Move>();
        
        // Add all empty points as potential fly destinations
        foreach (var point in gameManager.PlacedGems.Where(p =>
                     p != null && 
                     !gameManager.AIPlacedGems.Contains(p) &&
                     p.transform.GetChild(dummyLayerIndex).gameObject.activeSelf))
        {
            moves.Add(new Move { piece = piece, destination = point });
        }
        
        //Add newly spawned free point request
        moves.Add(new Move { piece = piece, destination = newFreePoint });
        
        return moves;
    }
    
    //Determine whether a given move forms a mill
    private bool DoesMoveFormMill(Move move)
    {
        return gameManager.TotalMillsFormed == 0 || 
               WillFormMill(move.destination);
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

    //handles the randomness
    private bool ShouldPlaceRandomly(GameObject point)
        => UnityEngine.Random.Range(0, 100) > 70 && !WillFormMill(point);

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
    /// Copies of a Move share the same GameObjects. The destination may be the point returned by
    /// spawnFreePoint.
    /// </summary>
    private struct Move
    {
        public GameObject piece;     // Which piece to move
        public GameObject destination; // Where to move it
    }
}
