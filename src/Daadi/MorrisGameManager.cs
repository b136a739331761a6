/*
 * Runs a mill-forming board game of 24 points, with a human against a second human or an AI.
 * pointStates records who holds each point, and it is the state that every rule check reads and
 * writes through SetPointState. Start builds the sixteen mill lines and the adjacency map and sets
 * up the mode. Update then handles the human's clicks and the turn clock while the human is to
 * move. SwitchTurn is the hub that every move, removal or time-out runs through: it starts a
 * removal after a mill, moves play from Placing to Moving, passes the turn, checks for a loss,
 * restarts the clock and launches the AI. Scores grow by a bonus based on the time left when a
 * piece is taken.
 */
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games;
using Launcher.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Daadi
{
    public partial class MorrisGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is ready before this object's Start; a second manager in the scene would
    /// overwrite it.
    /// </summary>
    public static MorrisGameManager Instance;
    /// <summary>
    /// Rebuilt in Start from boardPoints indices 0 to 23, so boardPoints must hold at least 24
    /// points laid out in that order.
    /// </summary>
    public List<MillLine> millLines;
    public GameObject[] boardPoints;
    /// <summary>
    /// Every boardPoints entry is added once, as Empty, in InitializeBoardPoints; indexing it with
    /// any other object throws, which is why Update checks ContainsKey first.
    /// </summary>
    public Dictionary<GameObject, PointState> pointStates = new Dictionary<GameObject, PointState>();
    public PlayerType currentPlayer;
    public GamePhase currentPhase = GamePhase.Placing;

    public List<Adjacency> adjacencies;
    /// <summary>
    /// Filled from adjacencies in Start; a point listed twice there makes Add throw.
    /// </summary>
    public Dictionary<GameObject, List<GameObject>> adjacentPoints = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// Raised through PlacePiece and compared with GameSettings.GetPieceCount() to decide when each
    /// side has finished placing.
    /// </summary>
    private int playerPiecesPlaced = 0;
    private int aiPiecesPlaced = 0;
    /// <summary>
    /// True from a mill until the capture that follows it; while set, human clicks only pick an
    /// opponent piece and the AI removes instead of playing.
    /// </summary>
    public bool isRemovingOpponentPiece = false;

    /// <summary>
    /// Pieces a side still has, on the board or in hand: 9, less one for each capture.
    /// </summary>
    public int playerPieceCount = GameSettings.GetPieceCount();
    /// <summary>
    /// Lowered by DecrementPieceCount; once both sides have placed, SwitchTurn ends the game when
    /// either count drops below 3.
    /// </summary>
    public int aiPieceCount = GameSettings.GetPieceCount();

    public bool isGameOver = false;
    public GameObject gameOverPopup;
    /// <summary>
    /// Filled by RegisterPiece without duplicates; during Moving, Update scans it for selected
    /// pieces.
    /// </summary>
    public List<PieceController> allPieces;

    public enum OpponentType{
        Human = 0,
        AI = 1
    }
    public OpponentType selectedOpponent;
    /// <summary>
    /// Start subtracts one before casting to DifficultyLevel, so level 2 becomes DifficultyLevel
    /// value 1.
    /// </summary>
    public int aiDifficultyLevel;
    /// <summary>
    /// The bonus for a full 10-second clock; BonusScore slides down toward
    /// GameSettings.GetBonusScore() as the clock runs out.
    /// </summary>
    public int MaxBonusScore;
    private AIController aiController;

    private float playerTurnStartTime;
    public int playerScore = 0;
    /// <summary>
    /// Shown in AiScoreBasedOnTime and raised by IncrementAIScore, UpdateAiScore and UpdateScores
    /// on the Ai's turn.
    /// </summary>
    public int humanScore = 0;
    public TextMeshProUGUI AiScoreBasedOnTime;
    public TextMeshProUGUI PlayerScoreBasedOnTime;
    public TextMeshProUGUI PlayerScoreDisplay;
    public TextMeshProUGUI countdownText;
    /// <summary>
    /// Seconds left in the current turn; Update subtracts the frame time on the human's turn, and
    /// ResetCountdownTime puts it back to 10.
    /// </summary>
    public float countdownTime = 10f;
    public Image rotationImageForTime;
    private bool isCountdownRunning = false;
    public Animator PlayerAnim;
    public Animator AIAnim;
    private bool isPlayerAnimationTriggered = false;
    private bool isAIAnimationTriggered = false;
    /// <summary>
    /// While true, Update neither runs the human clock nor accepts clicks.
    /// </summary>
    public bool noValidMove = false;
    [SerializeField] private GameEndCtrl gameEndCtrl;

    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Called from SwitchTurn and RestartGame for whichever side moves next; it stamps the start
    /// time and refills the clock.
    /// </summary>
    public void StartPlayerTurn()
    {
        playerTurnStartTime = Time.time;  
        ResetCountdownTime();
    }

     /// <summary>
     /// The time left is mapped to 0..1 and interpolated between the base bonus and MaxBonusScore.
     /// For example, with 7.5 s left the fraction is 0.75; if the base were 10 and MaxBonusScore
     /// 50, the result is 10 + 0.75 × 40 = 40. A negative clock clamps to the base.
     /// </summary>
     public int BonusScore(float countdownTime)
    {
        float maxTime = 10f; 
        float percentage = Mathf.Clamp01(countdownTime / maxTime);
        float bonusScore = Mathf.Lerp(GameSettings.GetBonusScore(), MaxBonusScore, percentage);
        return Mathf.RoundToInt(bonusScore);
    }

    /// <summary>
    /// The order matters: mill lines and pointStates must exist before pieces are registered and
    /// before the AI controller is added.
    /// </summary>
    void Start()
    {
        millLines = new List<MillLine>();
        allPieces=new List<PieceController>();
        
        // Each of the 24 points lies on exactly two of these sixteen lines, so GetMillLines
        // returns two lines for any board point.
        millLines.Add(new MillLine(boardPoints[0], boardPoints[1], boardPoints[2]));   // Border lines
        millLines.Add(new MillLine(boardPoints[0], boardPoints[9], boardPoints[21]));  // Border lines
        millLines.Add(new MillLine(boardPoints[2], boardPoints[14], boardPoints[23])); // Border lines
        millLines.Add(new MillLine(boardPoints[21], boardPoints[22], boardPoints[23])); // Border lines
        millLines.Add(new MillLine(boardPoints[3], boardPoints[4], boardPoints[5]));   // Middle-lower lines
        millLines.Add(new MillLine(boardPoints[3], boardPoints[10], boardPoints[18]));  // Middle-lower lines
        millLines.Add(new MillLine(boardPoints[5], boardPoints[13], boardPoints[20]));  // Middle-lower lines
        millLines.Add(new MillLine(boardPoints[18], boardPoints[19], boardPoints[20])); // Middle-lower lines
        millLines.Add(new MillLine(boardPoints[6], boardPoints[7], boardPoints[8]));   // Small center lines
        millLines.Add(new MillLine(boardPoints[6], boardPoints[11], boardPoints[15]));  // Small center lines
        millLines.Add(new MillLine(boardPoints[8], boardPoints[12], boardPoints[17]));  // Small center lines
        millLines.Add(new MillLine(boardPoints[15], boardPoints[16], boardPoints[17])); // Small center lines
        millLines.Add(new MillLine(boardPoints[1], boardPoints[4], boardPoints[7]));   // Middle vertical
        millLines.Add(new MillLine(boardPoints[16], boardPoints[19], boardPoints[22])); // Middle vertical
        millLines.Add(new MillLine(boardPoints[9], boardPoints[10], boardPoints[11])); // Middle horizontal
        millLines.Add(new MillLine(boardPoints[12], boardPoints[13], boardPoints[14])); // Middle horizontal

        InitializeBoardPoints();
        InitializeAdjacentPoints();
        // Every board point's PieceController goes into allPieces, so that Moving clicks can reach
        // selected pieces.
        foreach (var point in boardPoints) RegisterPiece(point.GetComponent<PieceController>());
        // A Stack built from this array has the last item, BallPoint9, on top.
        placementStack = new Stack<GameObject>(new[] { BallPoint1, BallPoint2, BallPoint3, BallPoint4, BallPoint5, BallPoint6, BallPoint7, BallPoint8, BallPoint9 });
        // Rewrites both score labels every frame until RestartGame stops it and starts it again.
        StartCoroutine(keepUpdatingScore());

        // The mode and difficulty go into the end-of-game data. Only AI mode adds an AIController,
        // and SwitchTurn checks that field for null before giving the AI a removal.
        switch (selectedOpponent)
        {
            case OpponentType.Human:

                gameEndCtrl.gameData.gameMode = GameMode.PlayerVsPlayer;
                gameEndCtrl.gameData.difficultyLevel = DifficultyLevel.NA;

                break;
                
                
            case OpponentType.AI:
                
                gameEndCtrl.gameData.gameMode = GameMode.PlayerVsAI;
                gameEndCtrl.gameData.difficultyLevel = (DifficultyLevel)(aiDifficultyLevel-1);
                
                aiController =gameObject.AddComponent<AIController>();
                break;
        }

    }

    /// <summary>
    /// Only the human's turn is handled here; AI turns run from coroutines that SwitchTurn starts.
    /// </summary>
    void Update()
    {
        if (IsInputSourceBusy())
        {
            return;
        }
        
        if (currentPlayer == PlayerType.Player && !isGameOver && !noValidMove)
        {
            // The clock keeps running while no click comes; UpdateCountdownText passes the turn
            // when it reaches zero.
            countdownTime -= Time.deltaTime;
            UpdateCountdownText();

            if (Input.GetMouseButtonDown(0))
            {
                // A zero-length 2D raycast at the world point returns the collider under the
                // cursor; only objects that are keys of pointStates count.
                Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);

                if (hit.collider != null && pointStates.ContainsKey(hit.collider.gameObject))
                {
                    GameObject clickedObject = hit.collider.gameObject;

                    if (isRemovingOpponentPiece)
                    {
                        // Only an AI-tagged point that IsProtected does not block can be taken;
                        // any other click leaves the removal pending.
                        if (clickedObject.CompareTag("pieceAi") && !IsProtected(clickedObject))
                        {
                            // The bonus is read from the clock before ResetCountdownTime below, so
                            // the time left at the click sets it; with 10 s left the full
                            // MaxBonusScore is added.
                            if(BonusScore(countdownTime) > 0) playerScore += BonusScore(countdownTime);
                            playerScore += GameSettings.GetRemovePieceScore();
                            UpdateScoreText(PlayerScoreBasedOnTime, BonusScore(countdownTime));
                            UpdateScoreText(PlayerScoreDisplay, playerScore);

                            ResetCountdownTime();
                            PieceController piece = clickedObject.GetComponent<PieceController>();
                            if (piece != null)
                            {
                                // The AI count drops at once, while the point stays marked Ai
                                // until the second step's action sets it Empty and calls
                                // SwitchTurn.
                                DecrementPieceCount(PlayerType.Ai);
                                clickedObject.AddComponent<Tweener>().Step(
                                    ()=> clickedObject.GetComponent<SpriteRenderer>().sprite = piece.greyVersion, 0.2f);
                                clickedObject.AddComponent<Tweener>().Step( () =>
                                {
                                    clickedObject.GetComponent<PieceController>().isRemoved = true;
                                    isRemovingOpponentPiece = false;
                                    // Play returns to Placing while the human still has pieces in
                                    // hand; otherwise it is Moving.
                                    currentPhase = playerPiecesPlaced < GameSettings.GetPieceCount()
                                        ? GamePhase.Placing
                                        : GamePhase.Moving;
                                    
                                    clickedObject.GetComponent<SpriteRenderer>().sprite = null;
                                    SetPointState(clickedObject, PointState.Empty);
                                    SwitchTurn();

                                }, 0.2f);
                            }

                            NoAdjacentPoint();
                        }
                    }
                    else
                    {
                        // During Placing, a click on an empty "plot" point claims it for the human
                        // and records its name and position in the end-of-game data.
                        if (clickedObject.CompareTag("plot") && pointStates[clickedObject] == PointState.Empty &&
                            currentPhase == GamePhase.Placing)
                        {
                            SetPointState(clickedObject, PointState.Player);
                            clickedObject.GetComponent<ButtonVisualState>().SetNormalState();
                            clickedObject.GetComponent<ButtonVisualState>().isControlledByMoving = true;
                            StartCoroutine(PointTurnTime(clickedObject));
                            gameEndCtrl?.gameData.piecesMoved.Add(clickedObject.name);
                            if (gameEndCtrl != null) gameEndCtrl.gameData.piecePosition[clickedObject.name] = (clickedObject.transform.position.x, clickedObject.transform.position.y);
                        }
                        else if (currentPhase == GamePhase.Moving)
                        {
                            // Each selected piece gets ChangePointAfterClick for an empty target
                            // and ChangeWrongPointAfterClick for a human-held one; an Ai-held
                            // target gets neither.
                            foreach (var piece in allPieces)
                            {
                                if (piece.isSelected)
                                {
                                    Vector2 piecePosition =
                                        piece.GetComponent<ButtonVisualState>().position;
                                    if (pointStates[clickedObject] == PointState.Empty && clickedObject != null)
                                    {
                                        piece.ChangePointAfterClick(piecePosition,
                                            clickedObject.GetComponent<ButtonVisualState>().position);
                                    }
                                    else if (pointStates[clickedObject] == PointState.Player)
                                    {
                                        piece.ChangeWrongPointAfterClick(piecePosition,
                                            clickedObject.GetComponent<ButtonVisualState>().position);
                                    }
                                }
                            }
                        }
                        else if (pointStates[clickedObject] == PointState.Player && clickedObject.CompareTag("plot") &&
                                 currentPhase == GamePhase.Moving)
                        {
                            foreach (var piece in allPieces)
                            {
                                if (piece.isSelected)
                                {
                                    Vector2 piecePosition =
                                        piece.GetComponent<ButtonVisualState>().position;
                                    piece.ChangeWrongPointAfterClick(piecePosition,
                                        clickedObject.GetComponent<ButtonVisualState>().position);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Duplicates are skipped, so registering the same piece twice adds it only once.
    /// </summary>
    public void RegisterPiece(PieceController piece)
{
    if(!allPieces.Contains(piece))allPieces.Add(piece);
}

  /// <summary>
  /// The decisions run in a fixed order. A mill keeps the turn for a removal. Otherwise play may
  /// switch to Moving, the side flips, a loss is checked, the clock restarts, a blocked side is
  /// handled, and the AI is launched if it is now to move.
  /// </summary>
  public void SwitchTurn()
{
        // Only a mill through the point just played starts a removal; the point is used once.
        GameObject point = lastPoint;
        lastPoint = null;
        if (point != null && CheckForMill(point, currentPlayer))
        {
            // The turn is kept: the same side removes next, and for the human, Update's removal
            // path calls SwitchTurn again once the piece is gone.
            isRemovingOpponentPiece = true;
            
            // Trigger "changecard" animation based on current player
            if (currentPlayer == PlayerType.Player && !isPlayerAnimationTriggered)
            {
                PlayerAnim.SetTrigger("ChangeCard");
                isPlayerAnimationTriggered = true; 
            }
            else if (currentPlayer == PlayerType.Ai && !isAIAnimationTriggered)
            {
                AIAnim.SetTrigger("ChangeCard");
                isAIAnimationTriggered = true; 
            }
            // In AI mode the AI's removal is started here, since the turn does not pass.
            if (currentPlayer == PlayerType.Ai && aiController != null) StartCoroutine(aiToRemovePiece());
            return;
        }
        isRemovingOpponentPiece = false;
        // Both sides must have placed all their pieces before the Moving phase.
        if (playerPiecesPlaced >= GameSettings.GetPieceCount() &&
            aiPiecesPlaced >= GameSettings.GetPieceCount())
        {
            // Reached on every later switch too, so the sound and light change repeat once placing
            // is over.
            currentPhase = GamePhase.Moving;

            isPlayerAnimationTriggered = false;
            isAIAnimationTriggered = false;

            UIController.Instance.lightEffect(false);
            
            if (PlayerPrefs.GetString("_audio_pref") == "On") SoundManager.Instance.Play(AudioType.FinishTurn);
        }

        currentPlayer = (currentPlayer == PlayerType.Player) ? PlayerType.Ai : PlayerType.Player;

        if (playerPiecesPlaced >= GameSettings.GetPieceCount())
        {
            // The nested test means low counts never end the game during placing; for example, a
            // human count of 2 with the human now to move calls OnGameEnd, and the AI wins.
            if (playerPiecesPlaced >= GameSettings.GetPieceCount() &&
                aiPiecesPlaced >= GameSettings.GetPieceCount())
            {
                // The game ends when a side is down to two pieces. That side is the one now to
                // move, after the switch.
                if (playerPieceCount < 3 || aiPieceCount < 3)
                {
                    OnGameEnd();
                }
            }
        }
        // The clock refills for either side, though Update only runs it on the human's turn.
        StartPlayerTurn();

        // CheckNoAdjacentPoints can call SwitchTurn for a blocked side, so this call can re-enter
        // SwitchTurn.
        if (playerPiecesPlaced < GameSettings.GetPieceCount()) NoAdjacentPoint();
        else if( playerPiecesPlaced >= GameSettings.GetPieceCount() &&
                 aiPiecesPlaced >= GameSettings.GetPieceCount()) CheckNoAdjacentPoints();

        if (selectedOpponent == OpponentType.AI && currentPlayer == PlayerType.Ai)
        {
            if (aiController == null)
            {
                Debug.LogError("AIController is not set up.");
                return;
            }
            StartCoroutine(ExecuteAITurnWithDelay());
        }
    }

  

/// <summary>
/// Any phase other than Placing or Moving does nothing.
/// </summary>
private void ExecuteAITurn()
{
    // The AI picks the piece to take by its own scoring, and switches the turn once it is gone.
    if (isRemovingOpponentPiece)
    {
        aiController.AIRemovingPlayerGem();
        return;
    }

    switch (currentPhase)
    {
        case GamePhase.Placing:
            aiController.PlacePiece();
            break;
        case GamePhase.Moving:
            aiController.MovePiece();
            break;
    }
}

/// <summary>
/// Greys the player's piece, then clears its point and counts it off.
/// </summary>
public void RemoveGemFromPlayer(GameObject pointToRemove)
{
        // Full opacity first; the first step then dims the point to alpha 100 unless it is the
        // last moved piece recorded in the end-of-game data.
        pointToRemove.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,255);
        pointToRemove.AddComponent<Tweener>().Step( () =>
        {
            if(pointToRemove.name != gameEndCtrl.gameData.lastMovedPiece)
                pointToRemove.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,100);
            else pointToRemove.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,255);

        }, 0.2f);
   
        pointToRemove.AddComponent<Tweener>().Step( () =>
        {
            // This test runs before SetPointState below, while the point is still Player. During
            // Placing it shows the grey sprite if fewer than GetPieceCount() human points are on
            // the board; otherwise the sprite is cleared.
            if( currentPhase == GamePhase.Placing && pointStates[pointToRemove]==PointState.Player && playerPieceRemaining() < GameSettings.GetPieceCount())
                      pointToRemove.GetComponent<SpriteRenderer>().sprite = pointToRemove.GetComponent<PieceController>().greyVersion;
            else pointToRemove.GetComponent<SpriteRenderer>().sprite = null;
            
            pointToRemove.GetComponent<PieceController>().isRemoved = true;
            
            pointToRemove.transform.localScale = new Vector3(1f, 1f, 1f);
            // This method clears the point and counts the loss, but it does not switch the turn
            // itself.
            DecrementPieceCount(PlayerType.Player);
            SetPointState(pointToRemove, PointState.Empty);
            isRemovingOpponentPiece = false;
            // The phase follows only the human's placed count.
            currentPhase = playerPiecesPlaced >= GameSettings.GetPieceCount() ? GamePhase.Moving : GamePhase.Placing;
        }, 0.2f);
}

    /// <summary>
    /// Resets the difficulty to -1, so SetAIDifficulty must come after it. Both must run before
    /// Start, which reads them once.
    /// </summary>
    public void SetOpponentType(OpponentType type)
    {
        aiDifficultyLevel = -1;
        selectedOpponent = type;
    }
    
    public void SetAIDifficulty(int level)
    {
        aiDifficultyLevel = level;
    }
    
    /// <summary>
    /// Only the counters change; the board is set separately through SetPointState.
    /// </summary>
    public void PlacePiece(PlayerType playerType)
    {
         if (playerType == PlayerType.Player) playerPiecesPlaced++;
         else aiPiecesPlaced++;
    }
    

    /// <summary>
    /// Counts player-held points on the board, unlike playerPieceCount, which also counts the
    /// pieces still in hand.
    /// </summary>
    public int playerPieceRemaining()
    {
        int playerPieces = 0;
        foreach (var point in boardPoints)
        {
            if (pointStates[point] == PointState.Player)
            {
                playerPieces += 1;
            }
        }
        return playerPieces;
    }
    
    /// <summary>
    /// Counts the Ai-held points in the same way as playerPieceRemaining, with one pass over
    /// boardPoints per call.
    /// </summary>
    public int aiPieceRemaining()
    {
        int aiPieces = 0;
        foreach (var point in boardPoints)
        {
            if (pointStates[point] == PointState.Ai)
            {
                aiPieces += 1;
            }
        }
        return aiPieces;
    }

    void InitializeAdjacentPoints()
    {
        foreach (var adjacency in adjacencies)
        {
            GameObject point = adjacency.point;
            List<GameObject> points = adjacency.adjacentPoints;
            adjacentPoints.Add(point, points);
        }
    }

    /// <summary>
    /// With a point, only the lines through it are tested, so a mill formed earlier elsewhere does
    /// not count again; with null, every line is tested. For example, Player on 3, 4 and 5 with
    /// point 4 gives true. The list only feeds the true or false result.
    /// </summary>
    public bool CheckForMill(GameObject point, PlayerType playerType)
    {
        PointState pointState = playerType == PlayerType.Player ? PointState.Player : PointState.Ai;
        List<GameObject> millPoints = new List<GameObject>();

        foreach (MillLine line in millLines)
        {
            if (point == null)
            {
                if (pointStates[line.point1] == pointState &&
                    pointStates[line.point2] == pointState &&
                    pointStates[line.point3] == pointState)
                {
                    millPoints.Add(line.point1);
                    millPoints.Add(line.point2);
                    millPoints.Add(line.point3);
                }
            }
            else
            {
                if (line.point1 == point || line.point2 == point || line.point3 == point)
                {
                    if (pointStates[line.point1] == pointState &&
                        pointStates[line.point2] == pointState &&
                        pointStates[line.point3] == pointState)
                    {
                        millPoints.Add(line.point1);
                        millPoints.Add(line.point2);
                        millPoints.Add(line.point3);
                    }
                }
            }
        }
        return millPoints.Count > 0;
    }

    public List<GameObject> GetAllMillPoints()
    {
        List<GameObject> millPoints = new List<GameObject>();
        foreach (MillLine line in millLines)
        {
            if (pointStates[line.point1] == pointStates[line.point2] && 
                pointStates[line.point2] == pointStates[line.point3] &&
                pointStates[line.point1] != PointState.Empty)
            {
                if (!millPoints.Contains(line.point1))
                    millPoints.Add(line.point1);
                if (!millPoints.Contains(line.point2))
                    millPoints.Add(line.point2);
                if (!millPoints.Contains(line.point3))
                    millPoints.Add(line.point3);
            }
        }
        return millPoints;
    }

    void InitializeBoardPoints()
    {
        foreach (var point in boardPoints)
        {
            pointStates.Add(point, PointState.Empty);
            ShowPoint(point, PointState.Empty);
        }
    }

    /// <summary>
    /// An unknown point logs an error and changes nothing, while GetPointState throws on one.
    /// </summary>
    public void SetPointState(GameObject point, PointState state)
    {
        if (pointStates.ContainsKey(point))
        {
            pointStates[point] = state;
            ShowPoint(point, state);
        }
        else
        {
            Debug.LogError("Point not found in board passedPoints");
        }
    }
    
    public PointState GetPointState(GameObject point)
    {
        return pointStates[point];
    }
    
     /// <summary>
     /// Only the count changes; the board point is cleared separately.
     /// </summary>
     public void DecrementPieceCount(PlayerType pieceType)
    {
        if (pieceType == PlayerType.Player)
        {
            playerPieceCount -= 1;
        }
        else
        {
            aiPieceCount -= 1;
        }
    }
     
    /// <summary>
    /// Callers find the side to move beaten (too few pieces or no move), so the other side wins.
    /// </summary>
    void OnGameEnd()
{
    // The guard turns a repeat call in the same turn, from SwitchTurn or CheckNoAdjacentPoints,
    // into a no-op.
    if (isGameOver) return;
    isGameOver = true;
    gameOverPopup.SetActive(true);
    countdownText.gameObject.SetActive(false);
    ResetCountdownTime();

    gameOverPopup.transform.localScale = Vector3.zero;
    gameOverPopup.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBounce);

    TextMeshProUGUI gameOverText = gameOverPopup.GetComponentInChildren<TextMeshProUGUI>();
    gameOverText.transform.localScale = Vector3.zero;
    gameOverText.transform.DOScale(Vector3.one, 0.7f).SetEase(Ease.OutBounce);
    // The side to move has lost, so with currentPlayer Player the AI wins.
    string winner = currentPlayer == PlayerType.Player ? "AI" : "Player";
    gameOverText.text = (winner == "Player") ? "You Won!!" : "You Lost!!";

     // Without a gameEndCtrl the popup still shows, but no win or loss is reported.
     if(winner == "Player") gameEndCtrl?.HandleWin();
     else gameEndCtrl?.HandleLose();
    
    Debug.Log("Game Over! " + winner + " wins!");
}

/// <summary>
/// A side has a move if any empty point is next to one of its pieces. The phase is recomputed first
/// from the human's placed count.
/// </summary>
public void CheckNoAdjacentPoints()
{
    currentPhase = playerPiecesPlaced >= GameSettings.GetPieceCount() ? GamePhase.Moving : GamePhase.Placing;

    bool playerHasMoves = false;
    bool aiHasMoves = false;

    foreach (var pair in adjacentPoints)
    {
        if (pointStates[pair.Key] == PointState.Empty)
        {
            bool hasAdjacentPlayerPiece = pair.Value.Any(p => pointStates[p] == PointState.Player);
            bool hasAdjacentAIPiece = pair.Value.Any(p => pointStates[p] == PointState.Ai);

            if (hasAdjacentPlayerPiece)
            {
                playerHasMoves = true;
            }
            if (hasAdjacentAIPiece)
            {
                aiHasMoves = true;
            }
        }
    }

    // In Human mode only the piece count is checked; a blocked side is not.
    if(selectedOpponent==OpponentType.Human)
    {
        // A side left with two pieces loses on its own turn.
        if (currentPlayer == PlayerType.Player && playerPieceRemaining() < 3) OnGameEnd();
        if (currentPlayer == PlayerType.Ai && aiPieceRemaining() < 3) OnGameEnd();
    }

    if(selectedOpponent==OpponentType.AI)
    {
        if (currentPlayer == PlayerType.Player)
        {
            if (playerPieceRemaining() < 3) OnGameEnd();
            // With three pieces left a side flies, so it always has a move.
            if (!playerHasMoves && playerPieceRemaining() > 3)
            {
                if (playerPieceRemaining() > 0 && playerPiecesPlaced >= GameSettings.GetPieceCount() &&
                    aiPiecesPlaced >= GameSettings.GetPieceCount()) OnGameEnd();
                else SwitchTurn();
            }
        }
        else if (currentPlayer == PlayerType.Ai)
        {
            if (aiPieceRemaining() < 3) OnGameEnd();
            if (!aiHasMoves && aiPieceRemaining() > 3)
            {
                if (aiPieceRemaining() > 0 && playerPiecesPlaced >= GameSettings.GetPieceCount() &&
                    aiPiecesPlaced >= GameSettings.GetPieceCount()) OnGameEnd();
                else SwitchTurn();
            }
        }
    }
}

/// <summary>
/// Puts every game field back to its opening value and clears the board. The mode and the
/// AIController stay, so the same opponent plays again.
/// </summary>
public void RestartGame()
{
    Debug.Log("Game restarted...");

    currentPlayer = PlayerType.Player;
    currentPhase = GamePhase.Placing;

    playerPiecesPlaced = 0;
    aiPiecesPlaced = 0;
    isRemovingOpponentPiece = false;
    playerPieceCount = GameSettings.GetPieceCount();
    aiPieceCount = GameSettings.GetPieceCount();

    isGameOver = false;
    if (gameOverPopup != null)
        gameOverPopup.SetActive(false);
    countdownText.gameObject.SetActive(true);
    isPlayerAnimationTriggered = false;
    isAIAnimationTriggered = false;
    lastPoint = null;
    // Stops any pending turn, removal or score loop; the score loop is started again just below.
    StopAllCoroutines();
    if (aiController != null) aiController.StopAllCoroutines();
    ResetScores();
    StartCoroutine(keepUpdatingScore());
    UIController.Instance.lightEffect(true);

    foreach (var point in boardPoints)
        SetPointState(point, PointState.Empty);

    ResetPiecesState();

    StartPlayerTurn();

    NoAdjacentPoint();
    
    ResetCountdownTime();
}

    /// <summary>
    /// Logs each point's state in the dictionary's enumeration order.
    /// </summary>
    public void PrintPointStates()
    {
        foreach (var kvp in pointStates)
        {
            Debug.Log(kvp.Key.name + ": " + kvp.Value);
        }
    }

void ResetPiecesState()
{
    foreach ( var point in boardPoints)
    {
        point.GetComponent<PieceController>().isRemoved = false;
    }
    // The hand gets its nine pieces back.
    placementStack = new Stack<GameObject>(new[] { BallPoint1, BallPoint2, BallPoint3, BallPoint4, BallPoint5, BallPoint6, BallPoint7, BallPoint8, BallPoint9 });
    // Each of the nine hand pieces gets ResetPieceState, taken from the top of the stack down.
    foreach (var piece in placementStack) piece.GetComponent<PieceController>().ResetPieceState();
}
    
    /// <summary>
    /// The local list shadows the field, hence this.millLines; a board point gives two lines, and
    /// any other object gives an empty list.
    /// </summary>
    public List<MillLine> GetMillLines(GameObject point)
    {
        List<MillLine> millLines = new List<MillLine>();

        foreach (var line in this.millLines)
        {
            if (line.point1 == point || line.point2 == point || line.point3 == point)
            {
                millLines.Add(line);
            }
        }

        return millLines;
    }

    
/// <summary>
/// The time-bonus label gets a plus sign, so 40 shows as "+40"; null labels are skipped.
/// </summary>
private void UpdateScoreText(TextMeshProUGUI textComponent, int score)
{
    if (textComponent != null)
    {
        if(textComponent == PlayerScoreBasedOnTime)
        textComponent.text = "+" + score.ToString();
        else textComponent.text = score.ToString();
    }
}

/// <summary>
/// Runs every frame, so any other text written to these two labels lasts at most one frame.
/// </summary>
IEnumerator keepUpdatingScore()
{
    while (true)
    {
        UpdateScoreText(AiScoreBasedOnTime, humanScore);
        UpdateScoreText(PlayerScoreDisplay, playerScore);
        yield return null;
    }
}

    public void IncrementPlayerScore()
{
    playerScore += 1;
    UpdateScoreText(PlayerScoreDisplay, playerScore);
}

public void IncrementAIScore()
{
    humanScore += 1;
    UpdateScoreText(AiScoreBasedOnTime, humanScore);
}
    
    public void ResetScores()
    {
        playerScore = 0;
        humanScore = 0;
        UpdateScoreText(AiScoreBasedOnTime, humanScore);
        UpdateScoreText(PlayerScoreDisplay, playerScore);
    }


    /// <summary>
    /// When the current level number equals the level list count, loopLevelNum goes up again on
    /// each call. Once it is non-zero, loopLevelScore is added to both labels. In Human mode on the
    /// Ai's turn, the two values trade labels.
    /// </summary>
    public void UpdateScoreText()
    {
        if(gameObject.GetComponent<LevelManager>().currentLevelNum == gameObject.GetComponent<LevelManager>()._levelDataList.Count)gameObject.GetComponent<LevelManager>().loopLevelNum++;
        if(gameObject.GetComponent<LevelManager>().loopLevelNum == 0)
        {
            AiScoreBasedOnTime.text = (playerScore).ToString();
            PlayerScoreDisplay.text = (humanScore).ToString();
        }
        else
        {
            AiScoreBasedOnTime.text = (gameObject.GetComponent<LevelManager>().loopLevelScore + playerScore).ToString();
            PlayerScoreDisplay.text = (gameObject.GetComponent<LevelManager>().loopLevelScore + humanScore).ToString();
        }

        if(selectedOpponent == OpponentType.Human && currentPlayer == PlayerType.Ai)
        {
            AiScoreBasedOnTime.text = (gameObject.GetComponent<LevelManager>().loopLevelScore + humanScore).ToString();
            PlayerScoreDisplay.text = (gameObject.GetComponent<LevelManager>().loopLevelScore + playerScore).ToString();
        }
    }

    /// <summary>
    /// Gives one point to whichever side is to move.
    /// </summary>
    public void UpdateScores()
    {
        if(currentPlayer == PlayerType.Player)
        {
            playerScore += 1;
            UpdateScoreText(PlayerScoreDisplay, playerScore);
        }
        else
        {
            humanScore += 1;
            UpdateScoreText(AiScoreBasedOnTime, humanScore);
        }
    }

    /// <summary>
    /// No label is updated here; keepUpdatingScore shows the new value on the next frame.
    /// </summary>
    public void UpdateAiScore()
    {
        humanScore += 1;
    }

/// <summary>
/// At zero the turn is forfeited through SwitchTurn and the clock refills. Rounding shows 9.6 s as
/// "10" and 0.4 s as "0". With 7.5 s the ring fill is 0.75. The parent scale is 0.15 plus 0.05
/// times GetScaleByTime, and one timeRemaining entry is added per frame.
/// </summary>
void UpdateCountdownText()
{
    if (countdownTime <= 0 || noValidMove)
    {
        countdownTime = 0;
        countdownText.text =  "0";
        SwitchTurn();
        ResetCountdownTime(); 
    }
    else
    {
        countdownText.text = Mathf.RoundToInt(countdownTime).ToString();
    }

    float timePercentage = countdownTime / 10f;
    rotationImageForTime.fillAmount = timePercentage;
    rotationImageForTime.transform.parent.localScale = new Vector3(0.15f, 0.15f,0.15f) + new Vector3(0.05f, 0.05f,0.05f) * GameSettings.GetScaleByTime(countdownTime);
    gameEndCtrl.gameData.timeRemaining.Add(countdownTime);
}

/// <summary>
/// Only the number and the ring fill reset; the ring's scale updates on the next
/// UpdateCountdownText.
/// </summary>
void ResetCountdownTime()
{
    countdownTime = 10f;
    countdownText.text = Mathf.RoundToInt(countdownTime).ToString();
    
    float timePercentage = countdownTime / 10f;
    rotationImageForTime.fillAmount = timePercentage;
}

}
}
