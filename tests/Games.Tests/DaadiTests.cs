/*
 * Xunit checks for the Daadi morris game: each loads the scene, drives the board with simulated
 * clicks, drags, direct state writes and stepped frames, then reads point states, turn, UI texts
 * and platform messages. Load must run first, because every helper reads the manager it stores in
 * b. Put writes point states straight onto the board without a turn, placement or mill check, so a
 * test can lay out a position and then act on it. Moving fills both hands and switches the phase,
 * so moving rules apply to whatever Put writes afterwards.
 */
using System.IO;
using System.Linq;
using Daadi;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DaadiTests : World
{
    /// <summary>
    /// Set by Load. Every helper below dereferences it, so none of them works before Load has run.
    /// </summary>
    MorrisGameManager b;
    GameObject P(int i) => b.boardPoints[i];
    PointState S(int i) => b.GetPointState(P(i));
    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    /// <summary>
    /// Converts a point's world position to screen coordinates through the main camera, so
    /// simulated mouse input lands on that point.
    /// </summary>
    static Vector3 Screen(GameObject p) => Camera.main.WorldToScreenPoint(p.transform.position);
    /// <summary>
    /// Builds a fresh snapshot array on each read, so a read taken before an action can be compared
    /// with Assert.Equal against one taken after it.
    /// </summary>
    PointState[] Board => b.boardPoints.Select(b.GetPointState).ToArray();

    void Load(bool tutorialSeen = true)
    {
        // The first test loads without this and then finds the key set to 1, so the scene writes
        // the same flag itself when it shows the tutorial.
        if (tutorialSeen) PlayerPrefs.SetInt("daadi_tutorial0", 1);
        // A fixed seed makes UnityEngine.Random, and so the AI's choices, repeat from run to run.
        Random.InitState(1);
        // Clears the static MessageManager instance left by an earlier test before the new scene
        // loads.
        MessageManager.Instance = null;
        SceneManager.LoadScene("Daadi");
        // One frame lets the loaded scene's objects start before the manager's Instance is read;
        // the second frame runs with b already captured.
        Engine.Frame();
        b = MorrisGameManager.Instance;
        Engine.Frame();
    }

    /// <summary>
    /// Press and release sit in separate frames, so the game sees a down and an up on the same
    /// spot.
    /// </summary>
    static void Click(GameObject p)
    {
        Input.PressMouse(0, Screen(p));
        Engine.Frame();
        Input.ReleaseMouse(0, Screen(p));
        Engine.Frame();
    }

    void Put(PointState state, params int[] points)
    {
        foreach (int i in points) b.SetPointState(P(i), state);
    }

    /// <summary>Both sides have placed their nine pieces; the board holds what the test puts.</summary>
    void Moving()
    {
        // The phase is set directly after the hands are emptied, so the next Put writes a position
        // that is played under moving rules.
        for (int i = 0; i < 9; i++) { b.PlacePiece(PlayerType.Player); b.PlacePiece(PlayerType.Ai); }
        b.currentPhase = GamePhase.Moving;
    }

    /// <summary>
    /// Returns false instead of throwing when the player's turn hasn't come within 5 of game time,
    /// so callers wrap it in Assert.True.
    /// </summary>
    bool PlayerTurn() => Engine.StepUntil(() => b.currentPlayer == PlayerType.Player, 5);

    /// <summary>The mouse pressed on one object, moved onto the other and released.</summary>
    static void Drag(GameObject from, GameObject to)
    {
        // The 0.2 step between the move and the release gives the game time to see the piece
        // following the pointer before the drop.
        Input.PressMouse(0, Screen(from));
        Engine.Frame();
        Input.mousePosition = Screen(to);
        Engine.Step(0.2f);
        Input.ReleaseMouse(0, Screen(to));
        Engine.Frame();
    }

    [Fact]
    public void SceneStartShowsTheTutorialAndAnEmptyBoardWhoseTimerPassesTheTurn()
    {
        Load(tutorialSeen: false);
        Assert.Equal(1, PlayerPrefs.GetInt("daadi_tutorial0"));
        Assert.Equal("daadi_tutorial_0", Object.FindObjectOfType<Games.TutorialCtrl>().screenImage.sprite.name);
        Assert.Equal(16, b.millLines.Count);
        Assert.All(Board, s => Assert.Equal(PointState.Empty, s));
        Assert.NotNull(b.GetComponent<AIController>());

        // Three seconds into a ten-second turn: the countdown shows 7 and the fill is 7/10 = 0.7.
        // Letting it run out passes the turn to the AI, which places one gem and hands the turn
        // back.
        Engine.Step(3f);
        Assert.Equal("7", Text("Countdown"));
        Assert.Equal(0.7f, b.rotationImageForTime.fillAmount, 1);
        Assert.True(Engine.StepUntil(() => b.currentPlayer == PlayerType.Ai, 8));
        Assert.True(PlayerTurn());
        Assert.Single(b.AIPlacedGems);
    }

    [Fact]
    public void ClickOnAnEmptyPointPlacesThePlayersPieceAndTheAiAnswersByBlocking()
    {
        Load();
        // Player pieces on 0 and then 1 leave 2 as the point that completes the row, and the AI
        // answers by taking it; its tag changes to pieceAi.
        Put(PointState.Player, 0);
        Click(P(1));
        Assert.Equal((PointState.Player, PlayerType.Ai), (S(1), b.currentPlayer));
        Assert.True(PlayerTurn());
        Assert.Equal(PointState.Ai, S(2));
        Assert.Equal("pieceAi", P(2).tag);
    }

    [Fact]
    public void ClicksMoveAPickedPieceToANeighbourAndFlyWithThreeLeft()
    {
        Load();
        // Sound is switched on so the single move sound can be counted below.
        PlayerPrefs.SetString("_audio_pref", "On");
        Moving();
        Put(PointState.Player, 0, 10, 13, 19);
        Put(PointState.Ai, 3, 5, 21, 23);
        int logged = Debug.Lines.Count;
        // Pick the piece on 0, tap the hand ball (off the board), then point 1, a neighbour of 0:
        // the tap in between must not cancel the pick.
        Click(P(0));
        Click(GameObject.Find("BallPoint1")); // a tap off the board changes nothing
        Click(P(1));
        Assert.Equal((PointState.Empty, PointState.Player, PlayerType.Ai), (S(0), S(1), b.currentPlayer));
        // Only log lines written after the count taken above are searched for exceptions.
        Assert.DoesNotContain(Debug.Lines.Skip(logged), l => l.type == LogType.Exception);
        Assert.Single(SoundManager.Instance.audioSource.Played);
        Assert.False(UIController.Instance.LightEffect.activeSelf);

        // The AI slides one piece along a line.
        var before = b.AIPlacedGems;
        Assert.True(PlayerTurn());
        // The gem missing from the new list is the one the AI moved away from; the gem missing
        // from the old list is where it went, and that must be a neighbour.
        var from = before.Except(b.AIPlacedGems).Single();
        Assert.Contains(b.AIPlacedGems.Except(before).Single(), b.adjacentPoints[from]);

        // The first empty point that is not next to 1, so moving the piece there is a jump.
        GameObject far = b.boardPoints.First(p => b.GetPointState(p) == PointState.Empty && !b.adjacentPoints[P(1)].Contains(p));
        Click(P(1));
        Click(far);
        Assert.Equal((PointState.Player, PointState.Empty, PlayerType.Player), (S(1), b.GetPointState(far), b.currentPlayer));
        // With four pieces the jump is refused, the board stays as it was and the turn stays with
        // the player.
        Assert.Equal("Invalid move!", Text("MessageText"));

        // Removing 19 leaves the player three pieces, and the same jump is then accepted.
        Put(PointState.Empty, 19);
        Click(P(1));
        Click(far);
        Assert.Equal((PointState.Empty, PointState.Player), (S(1), b.GetPointState(far)));
    }

    [Fact]
    public void AMillLetsThePlayerTakeAnUnprotectedAiPieceForTheTimeBonusAndCaptureScore()
    {
        Load();
        Put(PointState.Player, 0, 1);
        Put(PointState.Ai, 3, 4, 5, 9);
        // Pieces on 0 and 1 plus a click on 2 make a mill: the player keeps the turn and enters
        // removal mode.
        Click(P(2));
        Assert.True(b.isRemovingOpponentPiece);
        Assert.Equal(PlayerType.Player, b.currentPlayer);
        Assert.Contains("ChangeCard", b.PlayerAnim.Triggers);

        // A click on 4, part of the AI row 3-4-5, takes nothing; 9 stands alone and can be taken.
        Click(P(4));
        Assert.Equal(PointState.Ai, S(4));
        Click(P(9));
        Engine.Step(0.5f);
        // A taken point goes back to the plot tag, and the AI count falls from the nine it started
        // with to 8.
        Assert.Equal((PointState.Empty, "plot", 8), (S(9), P(9).tag, b.aiPieceCount));
        Assert.Equal(("20", "+10"), (Text("PlayerScore"), Text("PlayerBonus")));
        Assert.Equal(PlayerType.Ai, b.currentPlayer);
        Assert.True(PlayerTurn());
        Assert.False(b.isRemovingOpponentPiece);
    }

    [Fact]
    public void AiCompletesItsMillAndTakesAPieceFromAMillWhenAllAreInMills()
    {
        Load();
        Put(PointState.Player, 0, 1, 2);
        Put(PointState.Ai, 21, 22);
        // The player makes no move, so the turn only passes when the timer runs out, which is why
        // the wait is 11.
        Assert.True(Engine.StepUntil(() => b.currentPlayer == PlayerType.Ai, 11));
        Assert.True(Engine.StepUntil(() => b.currentPlayer == PlayerType.Player, 6));
        // The AI fills 23 after 21 and 22 to finish its line. The player's only pieces, 0, 1 and
        // 2, form a mill, so one of them is taken anyway, leaving two pieces and a count of 8.
        Assert.Equal(PointState.Ai, S(23));
        Assert.Equal(2, b.Player1s.Count);
        Assert.Equal(8, b.playerPieceCount);
        Assert.Equal("1", Text("AiScore"));
        Assert.Contains("ChangeCard", b.AIAnim.Triggers);
    }

    [Fact]
    public void TakingTheAisThirdLastPieceWinsAndTellsThePlatform()
    {
        Load();
        Moving();
        Put(PointState.Player, 0, 1, 14, 10);
        Put(PointState.Ai, 13, 19, 21);
        // Put leaves the counts alone, so the count the win check reads is set to match the three
        // AI pieces written above.
        b.aiPieceCount = 3;
        // Moving 14 to 2 closes the 0-1-2 mill; the capture of 13 then drops the AI below three
        // pieces.
        Click(P(14));
        Click(P(2));
        Click(P(13));
        Engine.Step(0.5f);
        Assert.True(b.isGameOver);
        Assert.Equal("You Won!!", b.gameOverPopup.GetComponentInChildren<TextMeshProUGUI>().text);
        // The first message sent to the platform; the result fields are nested in
        // eventData.eventData.
        JObject end = Outbox(0);
        Assert.Equal(("GameEnd", "GameEnd"), ((string)end["messageFor"], (string)end["eventType"]));
        Assert.Equal((true, 20), ((bool)end["eventData"]["eventData"]["gameWon"], (int)end["eventData"]["eventData"]["score"]));
        Assert.Equal(20, PlayerPrefs.GetInt(Games.Globals.currentScorePlayerPrefKey));
    }

    [Fact]
    public void APlayerWithNoMoveLosesAndRestartClearsTheBoard()
    {
        Load();
        Moving();
        // The position gives the player no legal move. Handing the turn from the AI to the player
        // through SwitchTurn ends the game as a loss.
        Put(PointState.Player, 0, 2, 21, 23);
        Put(PointState.Ai, 1, 9, 14, 22);
        b.currentPlayer = PlayerType.Ai;
        b.SwitchTurn();
        Assert.Equal("You Lost!!", b.gameOverPopup.GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.False((bool)Outbox(0)["eventData"]["eventData"]["gameWon"]);
        Assert.False(b.countdownText.gameObject.activeSelf);
        Assert.Equal(("SCORE: 0", "BEST: 0"), (Text("EndScore"), Text("EndBest")));

        // The button's onClick is invoked directly rather than clicked through input.
        GameObject.Find("RestartButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Engine.Frame();
        Assert.All(Board, s => Assert.Equal(PointState.Empty, s));
        Assert.False(b.isGameOver || b.gameOverPopup.activeSelf);
        // The restart brings the countdown back to its full 10, the score to 0 and the phase to
        // placing.
        Assert.Equal(("10", "0", GamePhase.Placing), (Text("Countdown"), Text("PlayerScore"), b.currentPhase));
    }

    [Fact]
    public void AHandPieceDraggedOntoAPointTakesItAndGoesBackToTheHand()
    {
        Load();
        GameObject ball = GameObject.Find("BallPoint1");
        Vector3 home = ball.transform.position;
        Input.PressMouse(0, Screen(ball));
        Engine.Frame();
        Input.mousePosition = Screen(P(0));
        Engine.Step(0.2f);
        Input.ReleaseMouse(0, Screen(P(0)));
        Engine.Frame();
        // The pointer moves after the release: the ball must stay at its home position and not
        // follow.
        Input.mousePosition = Screen(P(5));
        Engine.Frame();
        Assert.Equal((PointState.Player, PlayerType.Ai, home), (S(0), b.currentPlayer, ball.transform.position));
        Assert.True(PlayerTurn());
        Assert.Single(b.AIPlacedGems);

        // A restart gives the hand its nine pieces back.
        GameObject.Find("RestartButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Engine.Frame();
        Drag(ball, P(0));
        Assert.Equal((PointState.Player, PlayerType.Ai), (S(0), b.currentPlayer));
    }

    [Fact]
    public void PlatformStartGameStartsAFreshLoggedBoardAndNoLivesAsksForLives()
    {
        // Static log state is cleared so this test's log file is created anew and begins with its
        // header line.
        PersistentData.logsInfo = null;
        typeof(GameService).GetField("logController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        Load();
        Click(P(0));
        // The platform message with code 0 starts a fresh game: the piece placed by the click
        // above is gone and a GameStarted row is logged.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Daadi, 0, "{}"));
        Assert.All(Board, s => Assert.Equal(PointState.Empty, s));
        string[] csv = File.ReadAllLines(Path.Combine(persistent, "Logs", "temp.csv"));
        Assert.StartsWith("dateTime,logType,gameState,soundStatus", csv[0]);
        Assert.Contains(csv, l => l.EndsWith(",GameState,GameStarted,,,,,,,Start,,"));

        // With code 1 the game asks the platform whether lives are available.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Daadi, 1, "{}"));
        Assert.Equal("AreLivesAvailable", (string)JObject.Parse(AndroidPlatform.Outbox.Last())["eventType"]);
    }

    [Fact]
    public void DraggingAPieceToAFarPointShowsInvalidActionAndToANeighbourMovesIt()
    {
        Load();
        Moving();
        Put(PointState.Player, 0, 10, 13, 19);
        Put(PointState.Ai, 3, 5, 21, 23);
        Vector3 home = P(0).transform.position;
        // Point 2 is not next to 0 and the player has four pieces, so the drop is refused. After
        // 5.5 s the point object is back where the drag began.
        Drag(P(0), P(2));
        Assert.Equal("Invalid move!", Text("MessageText"));
        Assert.Equal((PointState.Player, PointState.Empty), (S(0), S(2)));
        Engine.Step(5.5f);
        Assert.Equal(home, P(0).transform.position);

        Drag(P(0), P(1));
        Assert.Equal((PointState.Empty, PointState.Player, PlayerType.Ai), (S(0), S(1), b.currentPlayer));
        // Point objects stay in place on a valid move; only their states change.
        Assert.Equal(home, P(0).transform.position);

        // The point left behind is empty for a later drag too: a piece that is not next to it
        // can't go there.
        Assert.True(PlayerTurn());
        Assert.Equal(PointState.Empty, S(0));
        // 10 is not next to 0, so the drag is refused and the turn does not pass.
        Drag(P(10), P(0));
        Assert.Equal((PointState.Empty, PointState.Player, PlayerType.Player), (S(0), S(10), b.currentPlayer));
    }

    [Fact]
    public void AHandPieceAlreadyPlacedMovesNothingOnceAllNineAreDown()
    {
        Load();
        for (int i = 1; i <= 9; i++)
        {
            Assert.True(Engine.StepUntil(() => b.currentPlayer == PlayerType.Player && !b.isRemovingOpponentPiece, 5));
            Drag(GameObject.Find("BallPoint" + i), b.GetPlaceableTiles().First());
            // When a placement closes a mill, the AI gem that is clicked is one outside any mill
            // if one exists, since false orders before true.
            if (b.isRemovingOpponentPiece) Click(b.AIPlacedGems.OrderBy(b.GetAllMillPoints().Contains).First());
        }
        Assert.True(Engine.StepUntil(() => b.currentPlayer == PlayerType.Player && b.currentPhase == GamePhase.Moving, 5));
        Assert.False(b.isGameOver);
        var board = Board;
        int logged = Debug.Lines.Count;
        // The ball was already used during placing, so dropping it onto an empty neighbour of 22
        // must leave the board unchanged.
        Drag(GameObject.Find("BallPoint5"), b.adjacentPoints[P(22)].First(q => b.GetPointState(q) == PointState.Empty));
        Assert.Equal(board, Board);
        Assert.DoesNotContain(Debug.Lines.Skip(logged), l => l.type == LogType.Exception);
        // No piece may be left in the dragging state after the refused drop.
        Assert.DoesNotContain(b.allPieces, p => p.IsDragging);
    }

    [Fact]
    public void EachMillLineIsThreeInARowAndOnlyAFullLineIsAMill()
    {
        Load();
        foreach (MillLine l in b.millLines)
        {
            var at = l.points.Select(p => (Vector2)p.transform.position).ToList();
            // Every line is straight: all three points share an x or all share a y.
            Assert.True(at.All(p => p.x == at[0].x) || at.All(p => p.y == at[0].y));
            l.points.ForEach(p => b.SetPointState(p, PointState.Player));
            // A line fully held by the player is a mill; changing only its third point to the AI
            // breaks it.
            Assert.True(b.CheckForMill(l.point2, PlayerType.Player));
            b.SetPointState(l.point3, PointState.Ai);
            Assert.False(b.CheckForMill(l.point2, PlayerType.Player));
            l.points.ForEach(p => b.SetPointState(p, PointState.Empty));
        }
        // Each neighbour link is counted from both ends and the next line checks that they match,
        // so 64 entries are 32 links.
        Assert.Equal(64, b.boardPoints.Sum(p => b.adjacentPoints[p].Count));
        Assert.All(b.boardPoints, p => Assert.All(b.adjacentPoints[p], q => Assert.Contains(p, b.adjacentPoints[q])));
    }
}
