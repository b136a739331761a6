/*
 * Plays the Cysariopali board game scene through its roll button, tutorial, end panel and platform
 * messages, checking pieces, screen text, sounds, the outbox and the CSV log. Load sets the
 * tutorial flag, clears the static GameService logger, sets the level and opens the scene. Board
 * swaps in a 10 by 10 layout described by short strings, and Seed fixes the next dice roll so
 * moves can be predicted. Turns then advance with Engine.StepUntil, waiting for the screen text to
 * name whose turn it is.
 */
using System.IO;
using System.Linq;
using Games;
using Games.Cysariopali;
using Games.Cysariopali.PlatformCommunication;
using Launcher.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using C = Games.Cysariopali;

public class CysariopaliTests : World
{
    static C.GameManager Gm => C.GameManager.ins;
    /// <summary>
    /// Turns a piece's startingPos into a cell index as y * 4 + x, so (1, 2) gives 9.
    /// </summary>
    static int Cell(GameObject p) { var s = p.GetComponent<BeanCtrl>().startingPos; return s.y * 4 + s.x; }
    static string Text => Gm.screenText.text;
    static void Load(string level = "0", bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt(GameKeys.Cysariopali + "Tutorial0", 1);
        // Clearing the static logger gives each test its own log file, and Csv needs exactly one
        // .csv file to exist.
        typeof(C.GameService).GetField("logController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        PersistentData.gameInfo = new GameInfo { level = level, gameType = "2" };
        SceneManager.LoadScene("Cysariopali");
        Engine.Frame(); Engine.Frame();
    }
    static void Roll() => GameObject.Find("RollButton").GetComponent<Button>().onClick.Invoke();
    /// <summary>A board of ladders, snakes and stars, each "start-end" (a star has its cell only).</summary>
    static void Board(string ladders = "", string snakes = "", string stars = "")
    {
        // Splits on spaces, dropping empty entries, and then on '-'. For example, "1-50 2-50"
        // gives two entries from 1 to 50, and an empty string gives none, so Board() with its
        // defaults is a plain board.
        BoardCtrl.Positions[] P(string s) => s.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('-'))
            .Select(x => new BoardCtrl.Positions { start = int.Parse(x[0]), end = int.Parse(x[1]) }).ToArray();
        BoardCtrl.instance.InitializeData(new BoardCtrl.BoardData { rows = 10, columns = 10, ladders = P(ladders).ToList(), snakes = P(snakes).ToList(),
            stars = stars.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(x => new BoardCtrl.StarPositions { pos = int.Parse(x) }).ToList() });
    }
    /// <summary>
    /// Tries seeds 0 to 98 for the first whose System.Random Next(1, 7) equals the roll, then seeds
    /// the engine with it. First throws if none matches.
    /// </summary>
    static void Seed(int roll) => Random.InitState(Enumerable.Range(0, 99).First(i => new System.Random(i).Next(1, 7) == roll));
    /// <summary>
    /// Searches every folder under persistent, and Single throws unless exactly one CSV is found.
    /// </summary>
    string Csv() => File.ReadAllText(Directory.GetFiles(persistent, "*.csv", SearchOption.AllDirectories).Single());

    [Fact]
    public void NewPlayerSeesTheTutorialThenTheMatchStartsWithMusic()
    {
        Load(tutorialSeen: false);
        var tutorial = Object.FindObjectOfType<TutorialCtrl>();
        Assert.Equal("cysariopali_0", tutorial.screenImage.sprite.name);
        // GameObject.Find returns only active objects, so the roll button is hidden while the
        // tutorial runs.
        Assert.Null(GameObject.Find("RollButton"));
        for (int i = 0; i < 3; i++) tutorial.OnNextBtnClick();
        Engine.Frame();

        Assert.Equal("Start game!", Text);
        Assert.False(Gm.cheatCodeObject.activeSelf);
        Assert.True(Object.FindObjectOfType<C.GameStartCtrl>().audioSource.isPlaying);
        Assert.Equal("StartGame", (string)Outbox(0)["eventType"]);
        // Empty fields between commas stand for CSV columns with no value.
        Assert.Contains("GameState,,,TutorialStart,,,3", Csv());
        Assert.Contains("TutorialGameLogEvents,,,,,3,3", Csv());
        Assert.Contains("GameState,,,TutorialEnd", Csv());
    }

    [Fact]
    public void ThePlatformsBoardInfoPicksTheBoard()
    {
        Load();
        // Ladders are stored at their start cell's index, as a (start, end) pair.
        Assert.Equal(new Vector2(28, 84), BoardCtrl.instance.ladderCells[28]);
        BoardCtrl.instance.boardsData.Add(new BoardCtrl.BoardInfo { boardId = "201", boardImage = Sprite.Create(null, default, default),
            jsonData = new TextAsset("{'rows':5,'columns':4,'ladders':[{'start':3,'end':15}],'snakes':[{'start':19,'end':2}],'stars':[{'pos':7}]}") });
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("ls", 1, new { boardInfo = "201" }));
        Send("CommunicationCtrl", "StartGame");

        var board = BoardCtrl.instance;
        // The array length is rows * columns + 1 = 5 * 4 + 1 = 21, so cells can be indexed by
        // number from 0 to 20.
        Assert.Equal(21, board.ladderCells.Length);
        Assert.Equal(new Vector2(3, 15), board.ladderCells[3]);
        Assert.Equal(new Vector2(19, 2), board.snakeCells[19]);
        Assert.Equal(new[] { 7 }, board.starCells);
        // The new board sits at index 1 of boardsData, and its image becomes the board sprite.
        Assert.Same(board.boardsData[1].boardImage, board.board.sprite);
    }

    [Fact]
    public void TapRollsTheDiceAndThePieceWalksToItsCell()
    {
        Load();
        Board();
        Seed(4);
        Roll();
        Assert.Equal("4", Gm.DiceValue.text);
        Assert.Equal("dice_4", Gm.dice.GetComponent<SpriteRenderer>().sprite.name);
        // StepUntil advances time until the condition holds, giving up after the given seconds.
        Assert.True(Engine.StepUntil(() => Text.EndsWith("Player 2's turn."), 10));
        Assert.Equal(4, Cell(Gm.player_1));
        Assert.Equal(CellPositions.instance.GetCellPosition(4), Gm.player_1.transform.localPosition);
        Assert.Contains(Object.FindObjectOfType<C.AudioManager>().audioSource().Played, c => c.name == "diceRoll");
        Assert.Contains("PawnMove,,,,,,,DiceRolled,4", Csv());
    }

    [Fact]
    public void TheAiAnswersOnlyAfterThePlayersPieceHasArrived()
    {
        Load();
        Board();
        Seed(3);
        Roll();
        Assert.True(Engine.StepUntil(() => Text.StartsWith("Player 2"), 10));
        Assert.Equal(3, Cell(Gm.player_1));
        // Rolling during the AI's turn is ignored, which the unchanged cell 3 below confirms.
        Roll(); // not the player's turn
        Assert.True(Engine.StepUntil(() => Text.EndsWith("Player 1's turn."), 15));
        Assert.Equal(3, Cell(Gm.player_1));
        // The AI starts from cell 0, so its cell equals the roll it shows.
        Assert.Equal(int.Parse(Gm.DiceValue.text), Cell(Gm.AI));
    }

    [Fact]
    public void LaddersLiftSnakesDropAndAStarMovesTheSideThatLanded()
    {
        Load();
        // With rolls of 3, the first round lands on 3 and climbs to 50. The second goes from 50 to
        // 53 and slides to 20. The AI, rolling the same way, follows both moves.
        Board("1-50 2-50 3-50 4-50 5-50", "51-20 52-20 53-20 54-20 55-20", "21 22 23 24 25");
        foreach (int expected in new[] { 50, 20 })
        {
            Seed(3);
            Roll();
            Assert.True(Engine.StepUntil(() => Text.StartsWith("Player 2"), 30));
            Assert.Equal(expected, Cell(Gm.player_1));
            Assert.True(Engine.StepUntil(() => Text.EndsWith("Player 1's turn."), 30));
            Assert.Equal(expected, Cell(Gm.AI));
        }
        // From 20, any roll from 1 to 6 lands on 21 to 26, and 21 to 25 are stars. The asserts
        // accept the landing cell or that cell plus 4 or 12.
        Random.InitState(3);
        Roll();
        int landed = 20 + int.Parse(Gm.DiceValue.text);
        Assert.True(Engine.StepUntil(() => Text.StartsWith("Player 2"), 30));
        int player = Cell(Gm.player_1), aiLanded = 20 + int.Parse(Gm.DiceValue.text);
        Assert.Contains(player, new[] { landed, landed + 4, landed + 12 });
        // The AI stays at 20 while the player's star resolves, so a star moves only the side that
        // landed on it.
        Assert.Equal(20, Cell(Gm.AI));
        Assert.True(Engine.StepUntil(() => Text.EndsWith("Player 1's turn."), 30));
        Assert.Contains(Cell(Gm.AI), new[] { aiLanded, aiLanded + 4, aiLanded + 12 });
        Assert.Equal(player, Cell(Gm.player_1));
    }

    [Fact]
    public void ASixRollsAgainAndTheLastSixOfTheStreakForfeits()
    {
        Load();
        Board();
        Seed(6);
        Roll();
        Engine.Step(6);
        Assert.Equal(6, Cell(Gm.player_1));
        // A six moves the piece to 6 and offers another roll.
        Assert.EndsWith("again?", Text);
        // With the limit set to 2, the second six in a row hits it. That roll is forfeited and the
        // piece stays at 6.
        Gm.maxCountForDice6 = 2;
        Seed(6);
        Roll();
        Assert.EndsWith("Chance gone!", Text);
        Assert.True(Engine.StepUntil(() => Text.StartsWith("Player 2"), 5));
        Assert.Equal(6, Cell(Gm.player_1));
    }

    [Fact]
    public void FromLevelThreeTurnsRunAloneAndRoundFourEndsTheMatchThenRetryReplays()
    {
        // At level 3 turns run without taps, and the test waits up to 120 s for either the win or
        // the lost panel.
        KeyParameter.allowed_games_count = 3;
        Load("3");
        var end = Object.FindObjectOfType<BaseGameEndResultCtrl>();
        var won = end.transform.Find("winGO").gameObject;
        Assert.True(Engine.StepUntil(() => won.activeSelf || end.transform.Find("lostGo").gameObject.activeSelf, 120));

        // The piece on the higher cell decides who won.
        bool playerAhead = Cell(Gm.player_1) > Cell(Gm.AI);
        Assert.Equal(playerAhead, won.activeSelf);
        // Takes the last message sent to the platform.
        var result = Outbox(AndroidPlatform.Outbox.Count - 1)["eventData"];
        Assert.Equal("GameEnd", (string)result["action"]);
        Assert.Equal(playerAhead, (bool)result["eventData"]["gameWon"]);
        Assert.Contains(playerAhead ? ",Win," : ",Lose,", Csv());
        Assert.Contains(Object.FindObjectOfType<C.AudioManager>().audioSource().Played, c => c.name == (playerAhead ? "winGame" : "loseGame"));

        end.transform.Find("Retry").GetComponent<Button>().onClick.Invoke();
        Engine.Step(0.5f);
        // After Retry, the player's piece leaves cell 0 again within ten seconds, so a new match
        // is running.
        Assert.True(Engine.StepUntil(() => Cell(Gm.player_1) > 0, 10));
    }

    [Fact]
    public void TheRollLabelIsInTheChosenLanguage()
    {
        // With LangValue 2 the label uses the Spanish text and its font, while the English table
        // still gives its own text.
        PlayerPrefs.SetInt("LangValue", 2);
        Load();
        var label = GameObject.Find("RollButton").GetComponentInChildren<TextMeshProUGUI>();
        Assert.Equal("Tira el dado", label.text);
        Assert.Equal("Fredoka-SemiBold SDF", label.font.name);
        Assert.Equal("Roll the dice", stringTable_EN.getTranslated("roll"));
    }

    [Fact]
    public void EffectsRunFromTheirUnityMessages()
    {
        Load();
        var circle = Gm.selectionCircle.GetComponent<Image>();
        Engine.Step(0.5f);
        // Half a second in, the selection circle's alpha is partway through its fade.
        Assert.InRange(circle.color.a, 0.3f, 0.7f);
        var pulse = new GameObject("pulse").AddComponent<scaleAnimator>();
        pulse.speed = 2; pulse.newScale = new Vector2(0.5f, 1.5f);
        // The animator swings the y scale between the two components of newScale, reaching both
        // ends within two seconds each.
        Assert.True(Engine.StepUntil(() => pulse.transform.localScale.y == 1.5f, 2));
        Assert.True(Engine.StepUntil(() => pulse.transform.localScale.y == 0.5f, 2));
        var gone = new GameObject("gone").AddComponent<SelfDestroy>();
        gone.delay = 0.5f;
        Engine.Step(0.6f);
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(gone == null);
        // Four tiles a row, two rows: frame 5 is the second tile of the lower row.
        var sheet = new GameObject("sheet").AddComponent<MeshRenderer>();
        sheet.gameObject.AddComponent<AnimatedTextureUV>();
        // The wait mirrors the frame choice, ten frames a second over eight tiles. Frame 5 is
        // column 1 of 4, which gives x = 0.25, on the lower row, which gives y = 0.
        Assert.True(Engine.StepUntil(() => (int)(Time.time * 10) % 8 == 5, 2));
        Assert.Equal(new Vector2(0.25f, 0f), sheet.material.mainTextureOffset);
    }

    [Fact]
    public void PlatformPausesResumesAndLeaves()
    {
        Load();
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Cysariopali, (int)eReceivedMsgType.ePlatformPause, "{}"));
        // Pause sets timeScale to 0, resume sets it back to 1, and leaving raises the harness's
        // quit count.
        Assert.Equal(0, Time.timeScale);
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Cysariopali, (int)eReceivedMsgType.ePlatformResume, "{}"));
        Assert.Equal(1, Time.timeScale);
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Cysariopali, (int)eReceivedMsgType.eLeavePlatform, "{}"));
        Assert.Equal(1, Application.QuitCount);
    }

    [Fact]
    public void TheCheatObjectShowsOnlyWhenCheatsAreOn()
    {
        SceneManager.LoadScene("Cysariopali");
        Engine.Frame();
        // The scene is loaded directly, so cheats can be turned on after its first frame and
        // before the tutorial flag and the next frames.
        Gm.cheatCodeObject.GetComponent<CysarioCheatCode>().cheatEnabled = true;
        PlayerPrefs.SetInt(GameKeys.Cysariopali + "Tutorial0", 1);
        Engine.Frame(); Engine.Frame();
        Assert.True(Gm.cheatCodeObject.activeSelf);
    }
}

/// <summary>
/// Gives tests the AudioSource on the AudioManager's object, so they can read its Played list.
/// </summary>
static class CysariopaliAudio
{
    public static AudioSource audioSource(this C.AudioManager a) => a.GetComponent<AudioSource>();
}
