/*
 * Drives the ColorTap scene through its buttons, timer and platform messages, then checks
 * on-screen text, sounds, log files and the platform outbox. The constructor clears the static
 * state that carries over between tests and sets a fresh gameInfo. Load then opens the scene.
 * Private fields are read by reflection through Get, and Answer finds the correct tile. Most tests
 * follow the same order: Load, advance time with Engine.Step, tap tiles with onClick.Invoke, then
 * read text objects by name and the temp.txt and temp.csv files under persistent.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Games.ColorTap;
using Launcher;
using Launcher.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ColorTapTests : World
{
    /// <summary>
    /// Static values persist across test instances in one process, so the logger, the log info and
    /// the sound manager are reset here. Without this, a test would reuse whatever the previous
    /// test left behind.
    /// </summary>
    public ColorTapTests()
    {
        typeof(GameService).GetField("logController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PersistentData.logsInfo = null;
        SoundManager.Instance = null;
        PersistentData.gameInfo = new GameInfo { gameType = "2", content = new GameContent() };
    }

    /// <summary>
    /// Walks from the runtime type up through its base types, and DeclaredOnly makes each step
    /// check only that level's own fields. The first match wins, so a derived field hides a base
    /// field of the same name. If no level declares the name, t becomes null and the next GetField
    /// call throws.
    /// </summary>
    static T Get<T>(object o, string n)
    {
        for (var t = o.GetType(); ; t = t.BaseType)
            if (t.GetField(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) return (T)f.GetValue(o);
    }
    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    static QuestionCtrl Question => Object.FindObjectOfType<QuestionCtrl>();
    static List<QuestionDisplayCtrl.OptionsUiElement> Tiles => Get<List<QuestionDisplayCtrl.OptionsUiElement>>(Question.GetComponent<QuestionDisplayCtrl>(), "optionsUiElements");
    static Button Tile(int i) => Get<Button>(Tiles[i], "button");
    /// <summary>The tile whose word names the colour every tile is drawn in.</summary>
    static int Answer() => Enumerable.Range(0, 7).Single(i => Get<Text>(Tiles[i], "text").text.ToLower() == Tile(i).GetComponent<Image>().sprite.name);
    static AudioSource Sound(string n) => Get<AudioSource>(SoundManager.Instance, n);
    /// <summary>
    /// Reads the text log written under the World harness's persistent folder.
    /// </summary>
    string Log => File.ReadAllText(Path.Combine(persistent, "Logs", "temp.txt"));

    /// <summary>
    /// With tutorialSeen, the PlayerPrefs key GameKeys.ColorTap + "0" is set to 1 before the scene
    /// loads, so the scene opens straight into play. Two frames are then run before any test reads
    /// the scene.
    /// </summary>
    void Load(bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt(GameKeys.ColorTap + "0", 1);
        SceneManager.LoadScene("ColorTap");
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void FirstLaunchShowsTheTutorialOnceThenTheGameStarts()
    {
        Load(false);
        var tutorial = Object.FindObjectOfType<Games.TutorialCtrl>();
        Assert.Equal(0, Question.QuestionCount);
        // Three Next clicks step through the three tutorial screens, and the log line checked
        // below records screen 3 of 3.
        for (int i = 0; i < 3; i++) tutorial.OnNextBtnClick();
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(GameObject.Find("GamePlayUI").activeSelf);
        Assert.True(Sound("BgSource").isPlaying);
        Assert.Equal((1, "x3", "0"), (Question.QuestionCount, Text("Lives"), Text("Score")));
        Assert.Contains("tutorialCurrentScreen:3|tutorialScreenTotalCount:3", Log);

        Load();
        // Passing true makes FindObjectOfType also return inactive objects, so the hidden tutorial
        // can still be found and checked.
        Assert.False(Object.FindObjectOfType<Games.TutorialCtrl>(true).gameObject.activeSelf);
        Assert.Equal(1, Question.QuestionCount);
    }

    [Fact]
    public void AQuestionShowsItsTitleTilesAndRunningTimer()
    {
        Load();
        // The allowed titles are the values of every public Strings field whose name starts with
        // "Point".
        string[] titles = typeof(Strings).GetFields().Where(f => f.Name.StartsWith("Point")).Select(f => (string)f.GetValue(null)).ToArray();
        Assert.Contains(Text("Title"), titles);
        Assert.All(Enumerable.Range(0, 7), i => Assert.True(Tile(i).interactable));
        // Called only for its check: Single throws unless exactly one of the seven tiles matches.
        Answer();
        Engine.Step(1.5f);
        // The timer runs five seconds (two seconds in, the debug test shows 3.0 left), so after
        // 1.5 s the slider holds 1 - 1.5/5 = 0.7. The precision argument 1 compares to one decimal
        // place.
        Assert.Equal(0.7f, Object.FindObjectOfType<Slider>().value, 1);
        Assert.True(Sound("timerSource").isPlaying);
    }

    [Fact]
    public void RightTapScoresAndMovesOnWrongTapCostsALifeAndStaysOpen()
    {
        Load();
        Engine.Step(1.5f);
        // Tapping after 1.5 s scores 3 and moves to question 2.
        Tile(Answer()).onClick.Invoke();
        Assert.Equal((2, "3"), (Question.QuestionCount, Text("Score")));
        Assert.Single(Sound("rightSource").Played);

        // Adding 1 modulo 7 picks the tile after the answer, wrapping 6 to 0, so the tap is always
        // wrong.
        Tile((Answer() + 1) % 7).onClick.Invoke();
        Assert.Equal((2, "x2"), (Question.QuestionCount, Text("Lives")));
        Assert.Single(Sound("worngSource").Played);
        // After a wrong tap the answer tile is still interactable, so the same question stays
        // open.
        Assert.True(Tile(Answer()).interactable);
    }

    [Fact]
    public void TimeOutCostsALifeAndShowsTheNextQuestion()
    {
        Load();
        // 5.1 s is just past the five-second timer, so the question times out once.
        Engine.Step(5.1f);
        Assert.Equal((2, "x2"), (Question.QuestionCount, Text("Lives")));
        Assert.True(Tile(0).interactable);
    }

    [Fact]
    public void ScoreAddsUpAndANewRoundStartsAtZero()
    {
        Load();
        Engine.Step(1.5f);
        Tile(Answer()).onClick.Invoke();
        Engine.Step(2.5f);
        Tile(Answer()).onClick.Invoke();
        // The first tap, after 1.5 s, scored 3 and the second, 2.5 s into the next question,
        // scored 2, giving 3 + 2 = 5.
        Assert.Equal("5", Text("Score"));
        GameManager.Instance.StartGame();
        Assert.Equal(("0", "x3", 1), (Text("Score"), Text("Lives"), Question.QuestionCount));
    }

    [Fact]
    public void LastLifeEndsTheRoundTellsThePlatformAndShowsScoreAndBest()
    {
        // The stored best of 9 is above this round's 3, so the end screen keeps showing 9.
        PlayerPrefs.SetInt("HighScore_ColorTap", 9);
        Load();
        Engine.Step(1.5f);
        Tile(Answer()).onClick.Invoke();
        // Three wrong taps take the lives from x3 to x0, and six more seconds pass before the end
        // screen is checked.
        for (int i = 0; i < 3; i++) Tile((Answer() + 1) % 7).onClick.Invoke();
        Engine.Step(6f);
        Assert.Equal("x0", Text("Lives"));
        Assert.True(GameObject.Find("GameEndUI").activeSelf);
        Assert.Equal(("CT Points :: 3", "BEST: 9"), (Text("EndScore"), Text("EndBest")));
        Assert.Equal(3, PlayerPrefs.GetInt(Games.Globals.currentScorePlayerPrefKey));
        Assert.False(Tile(0).interactable);
        Assert.Equal("EndGame", (string)Outbox(0)["eventType"]);
        // The score sits two levels deep, under eventData inside eventData.
        Assert.Equal(3, (int)Outbox(0)["eventData"]["eventData"]["score"]);
        Assert.Contains("gameState:GameOver|currScore:3", Log);

        // Lowering the stored best below 3 and ending again shows BEST: 3, so the larger of the
        // stored and current scores is shown.
        PlayerPrefs.SetInt("HighScore_ColorTap", 1);
        GameManager.Instance.GameOver();
        Assert.Equal("BEST: 3", Text("EndBest"));
    }

    [Fact]
    public void PlatformStartGameStartsARoundAndNoLivesEndsIt()
    {
        Load();
        Engine.Step(1.5f);
        Tile(Answer()).onClick.Invoke();
        // Message type 0 restarts the round at score 0 and stores boardInfo. Type 1 below ends the
        // round.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.ColorTap, 0, new { boardInfo = "b-1" }), 0.1f);
        Assert.Equal(("0", 1, "b-1"), (Text("Score"), Question.QuestionCount, PersistentData.gameStartData.boardInfo));
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.ColorTap, 1, ""), 0.1f);
        Assert.True(GameObject.Find("GameEndUI").activeSelf);
        Assert.Equal("EndGame", (string)Outbox(0)["eventType"]);
    }

    [Fact]
    public void DebugInfoShowsTheQuestionCountAndTimeLeft()
    {
        Load();
        Engine.Step(2f);
        // Shows the question number and the seconds left: 5 - 2 = 3.0.
        Assert.Equal("1 | 3.0", Text("DebugValue"));
    }

    [Fact]
    public void PlatformStartGameAndSubmitScoreWriteTheLevelRowsAndReachTheGame()
    {
        Load();
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 1, new { boardInfo = "b-2" }), 0.1f);
        Engine.Step(1.5f);
        Tile(Answer()).onClick.Invoke();
        Send("CommunicationCtrl", "StartGame", "", 0.1f);
        Assert.Equal(("0", 1), (Text("Score"), Question.QuestionCount));
        Send("CommunicationCtrl", "SubmitScore", "", 0.1f);
        Assert.Contains("logType:APICall|gameState:GamePlaying|APICall:Start", Log);
        Assert.Contains("logType:APICall|APICall:SubmitScore", Log);
        string[] csv = File.ReadAllLines(Path.Combine(persistent, "Logs", "temp.csv"));
        Assert.StartsWith("dateTime,logType,gameState,soundStatus", csv[0]);
        // A full row has 16 columns, with logType in column 1, gameState in column 2 and the API
        // call in column 8.
        Assert.Contains(csv, l => l.Split(',') is var c && c.Length == 16 && (c[1], c[2], c[8]) == ("APICall", "GamePlaying", "Start"));
        Assert.Contains(csv, l => l.Split(',') is var c && (c[1], c[8]) == ("APICall", "SubmitScore"));
    }

    [Fact]
    public void QuestionsHaveOneAnswerTileForEveryKindAndLeaveTheDataAsItIs()
    {
        var data = ScriptableObject.CreateInstance<ColorsData>();
        // The colour data is built straight from its JSON file, so no scene is needed.
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(Resources.Root, "ColorTap", "ColorsData.json")), data);
        var kinds = new HashSet<QuestionType>();
        // The kinds are drawn at random, and the test requires all six to appear within 300 draws.
        for (int n = 0; n < 300; n++)
        {
            new QuestionPreparationCtrl().GetQuestionData(out ColorName title, out QuestionType kind, out List<OptionData> options, out int answer, data);
            Assert.Equal(title, options[answer].displayName);
            Assert.Single(options, o => o.displayName == title);
            kinds.Add(kind);
        }
        Assert.Equal(6, kinds.Count);
        // After all the draws the six distinct colour names are still there, showing that
        // preparing questions left the data unchanged.
        Assert.Equal(6, data.colors.Select(c => c.displayName).Distinct().Count());

        // Removing four entries from index 2 shrinks the pool, yet each question must still hold
        // exactly one tile named by its title.
        data.colors.RemoveRange(2, 4);
        for (int n = 0; n < 100; n++)
        {
            new QuestionPreparationCtrl().GetQuestionData(out ColorName title, out _, out List<OptionData> options, out int answer, data);
            Assert.Single(options, o => o.displayName == title);
        }
    }
}
