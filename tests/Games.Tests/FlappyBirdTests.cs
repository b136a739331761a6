/*
 * Xunit checks for the FlappyBird scene covering flaps, pipe spawning and reuse, difficulty,
 * scoring, game end, continues and platform messages. The REST client is sent to a local
 * GameServer under a per-test run id, so Got can pick this test's POST requests out of the shared
 * request list. The constructor resets the static state each test depends on: the REST singleton,
 * log controller, sound source, saved logs, star rating, difficulty listeners and user score. Wait
 * sleeps real time on each step so that server replies can arrive between frames.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Games.FlappyBird;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlappyBirdTests : World, System.IDisposable
{
    /// <summary>The REST client is kept in a static: each world makes its own.</summary>
    public void Dispose() => typeof(RestClient.Core.Singletons.Singleton<RestClient.Core.RestWebClient>)
        .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

    public FlappyBirdTests()
    {
        // The singleton is cleared before the base URL below is set, so the client built
        // afterwards carries this test's run path.
        Dispose();
        // A new GUID per test instance makes the path prefix unique, so requests from other tests
        // never match.
        KeyParameter.AndBaseUrl = GameServer.Start() + "/" + run;
        typeof(GameService).GetField("logController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(Constants.SoundFX).GetField("source", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PersistentData.logsInfo = null;
        GameManager.FinalStarRating = 0;
        DifficultyCtrl.OnChangeInDifficulty.RemoveAllListeners();
        UserData.score = 0;
    }

    readonly string run = System.Guid.NewGuid().ToString("N");
    /// <summary>
    /// Reads the shared list under its lock. Substring(38) drops "POST /" (6 characters) and the
    /// 32-character GUID, so each entry begins with the path, e.g. "/assetLog {...}".
    /// </summary>
    string[] Got(string path) { lock (GameServer.Requests) return GameServer.Requests.Where(g => g.StartsWith($"POST /{run}/{path}")).Select(g => g.Substring(38)).ToArray(); }
    /// <summary>
    /// Each step sleeps 20 ms of real time so server work can finish, within at most 10 of game
    /// time.
    /// </summary>
    bool Wait(System.Func<bool> done) => Engine.StepUntil(() => { Thread.Sleep(20); return done(); }, 10);

    static GameManager Run => GameManager.instance;
    static Transform Bird => Player.Instance.transform;
    static ObstacleCtrl[] Pipes => Object.FindObjectsOfType<ObstacleCtrl>();

    /// <summary>Loads the scene; a returning player's run starts at once.</summary>
    void Load(bool newPlayer = false)
    {
        // The tutorial flag is keyed by game and current level; setting it makes the run start
        // without the tutorial.
        if (!newPlayer) PlayerPrefs.SetInt(GameKeys.FlappyBird + PlayerPrefs.GetInt(Games.Globals.currentLevelPlayerPrefKey), 1);
        SceneManager.LoadScene("FlappyBird");
        Engine.Frame(); Engine.Frame();
    }

    [Fact]
    public void ANewPlayersTutorialIsLoggedAndReportedThenTheRunStarts()
    {
        Load(newPlayer: true);
        var tutorial = Object.FindObjectOfType<Games.TutorialCtrl>();
        Assert.Same(Run.tutorialPanel, tutorial.gameObject);
        Assert.True(Run.gamePaused);
        // Four Next clicks go through all the slides, which hides the panel, unpauses the game and
        // starts the spawner.
        for (int i = 0; i < 4; i++) tutorial.OnNextBtnClick();

        Assert.False(tutorial.gameObject.activeSelf);
        Assert.False(Run.gamePaused);
        Assert.True(Object.FindObjectOfType<ObstacleSpawner>().isActiveAndEnabled);
        // The bird is put far above the pipes so a collision does not end the run while the wait
        // goes on.
        Bird.position = new Vector3(-1, 100, 0);
        Assert.True(Wait(() => Got("for_newuser").Length == 5 && Got("assetLog").Length == 4));
        Assert.Contains("/for_newuser/FB_TUTORIAL_CS True", Got(""));
        Assert.Contains("/for_newuser/FB_TUTORIAL_S_S {\"TutorialSlideno\":4,\"TotalTutorialSlides\":4}", Got(""));
        Assert.Contains("/assetLog {\"NumberOfTutorialSlides\":2,\"LengthOfTutorialSlides\":4,\"logname\":\"TutorialScreenLog\"}", Got(""));

        // Log rows are split on commas; column 1 holds the row kind and the header row names
        // column 3.
        var rows = File.ReadAllLines(Path.Combine(persistent, "Logs", "temp.csv")).Select(l => l.Split(',')).ToList();
        Assert.Equal("tutorialCurrentScreen", rows[0][3]);
        Assert.Contains(rows, r => r[1] == "SceneCheck" && r[3] == "3" && r[4] == "4");
        Assert.Contains(rows, r => r[1] == "SceneCheck" && r[5] == "Completed");
        Assert.Contains(rows, r => r[1] == "SoundStatus" && r[2] == "true");
    }

    [Fact]
    public void SpaceOrATapFlapsTheBirdWhichTiltsCyclesItsSpritesAndFalls()
    {
        PersistentData.isSoundOn = true;
        Load();
        var rb = Bird.GetComponent<Rigidbody2D>();
        var sprite = Bird.GetComponent<SpriteRenderer>();
        Engine.Step(1);
        // Before the first flap the bird holds y 0.
        Assert.Equal(0f, Bird.position.y);
        Input.PressKey(KeyCode.Space); Engine.Frame();
        string wing = sprite.sprite.name;
        Engine.Step(0.2f);
        Assert.True(Bird.position.y > 0.5f);
        // Just after a flap the bird rises and tilts up 10 to 30 degrees. After 0.8 s it falls
        // nose down; DeltaAngle maps e.g. 350 to -10 so wrapped angles compare.
        Assert.InRange(rb.rotation, 10f, 30f);
        Assert.NotEqual(wing, sprite.sprite.name);
        Engine.Step(0.8f);
        Assert.True(rb.velocity.y < 0 && Mathf.DeltaAngle(0, rb.rotation) < -10);
        Assert.Equal(new[] { "jump" }, GameObject.Find("SoundFX").GetComponent<AudioSource>().Played.Select(c => c.name));

        var sound = GameObject.Find("SoundToggle").GetComponent<UnityEngine.UI.Toggle>();
        // With sound toggled off, a touch that begins still flaps (upward speed 5) but plays no
        // second clip.
        sound.isOn = !sound.isOn;
        Input.touches = new[] { new Touch { phase = TouchPhase.Began } }; Engine.Frame(); Input.touches = new Touch[0];
        Assert.Equal(5f, rb.velocity.y, 1);
        Assert.Single(GameObject.Find("SoundFX").GetComponent<AudioSource>().Played);
    }

    [Fact]
    public void PipesSpawnAtTheLevelsRateAndSpeedMoveLeftAndAreReusedWhileTheGroundScrolls()
    {
        // Level 2 gives a spawn interval of 1.9 and a pipe speed of 3.
        PlayerPrefs.SetInt(Games.Globals.currentLevelPlayerPrefKey, 2);
        Load();
        Bird.position = new Vector3(-1, 100, 0);
        var spawner = Object.FindObjectOfType<ObstacleSpawner>();
        Assert.Equal(1.9f, spawner.SpawnRate);
        Engine.Step(2f);
        var first = Assert.Single(Pipes);
        Assert.Equal(3f, first.speed);
        Assert.InRange(first.transform.position.y, -1.5f, 1.5f);
        // The first pipe spawns at x 3.5 at 1.9 s; by 2 s it has moved 3 × 0.1 = 0.3 left, to
        // about 3.2.
        Assert.InRange(first.transform.position.x, 3.5f - 0.4f, 3.5f - 0.2f);
        Assert.NotEqual(Vector2.zero, GameObject.Find("Ground").GetComponent<MeshRenderer>().material.mainTextureOffset);

        // Very hard sets a 1.6 interval at once. A pipe past x -3.5 is switched off and later
        // switched on again at the new speed 3.5, and three pipe objects exist including inactive
        // ones.
        Object.FindObjectOfType<DifficultManager>().SetDifficultyToVeryHard();
        Assert.Equal(1.6f, spawner.SpawnRate);
        Assert.True(Engine.StepUntil(() => !first.gameObject.activeSelf, 5));
        Assert.True(first.transform.position.x < -3.5f);
        Assert.True(Engine.StepUntil(() => first.gameObject.activeSelf, 3));
        Assert.Equal(3.5f, first.speed);
        Assert.Equal(3, Object.FindObjectsOfType<ObstacleCtrl>(true).Length);
    }

    [Fact]
    public void DifficultyTableGrowsHarderAndTheLevelPicksIt()
    {
        var levels = new[] { DifficultyLevelsInfo.easy, DifficultyLevelsInfo.medium, DifficultyLevelsInfo.Hard, DifficultyLevelsInfo.VeryHard };
        // Each level must be faster and spawn more often than the one before.
        for (int i = 1; i < 4; i++)
            Assert.True(levels[i].ObstacleSpeed > levels[i - 1].ObstacleSpeed && levels[i].SpawnIntervalInSec < levels[i - 1].SpawnIntervalInSec);
        // Level 9 selects the very hard settings.
        PlayerPrefs.SetInt(Games.Globals.currentLevelPlayerPrefKey, 9);
        Load();
        Assert.Same(DifficultyLevelsInfo.VeryHard, DifficultyCtrl.CurrentLevelInfo);
    }

    /// <summary>Holds the bird at a height in the gap of the next pipe pair until it has passed.</summary>
    void PassAt(float aboveGapMiddle)
    {
        // The bird waits high until exactly one pipe exists, then sits at the gap's middle plus
        // the offset until the pipe is past x -2, behind the bird at x -1.
        Bird.position = new Vector3(-1, 100, 0);
        Assert.True(Engine.StepUntil(() => Pipes.Length == 1, 5));
        var pipe = Pipes[0];
        Bird.position = new Vector3(-1, pipe.transform.position.y + aboveGapMiddle, 0);
        Assert.True(Engine.StepUntil(() => pipe.transform.position.x < -2, 5));
    }

    [Fact]
    public void TheScoreCountsEachSecondAndPassingNearATipPaysMore()
    {
        Load();
        Engine.Step(1.05f);
        Assert.Equal("1", GameObject.Find("Score").GetComponent<TextMeshProUGUI>().text);
        // Passing 0.65 above the middle pays a bonus of 41, the middle pays 25; each bonus is read
        // from a crossed-pipe log row as column 7 minus column 6.
        PassAt(0.65f);
        PassAt(0);
        var bonus = File.ReadAllLines(Path.Combine(persistent, "Logs", "temp.csv")).Select(l => l.Split(','))
            .Where(r => r[5] == "ObstacleCrossedScore").Select(r => int.Parse(r[7]) - int.Parse(r[6]));
        Assert.Equal(new[] { 41, 25 }, bonus);
        Engine.Step(1);
        Assert.Equal(ScoreManager.instance.GetScore().ToString(), ScoreManager.instance.scoreText.text);
    }

    [Fact]
    public void HittingAPipeEndsTheRunWithStarsTheUploadTheRewardAndTheEndPanel()
    {
        // Under German number formatting, the expected Stars value 1.8 below is written with a
        // dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Load();
        // The platform message with code 0 carries score 40, which later appears as the score
        // query on the asset log upload.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.FlappyBird, 0, new { score = 40 }), 0);
        // Adding 249 puts the run just below 250, so the end score lands between 250 and 299; that
        // gives 1.8 stars, the star_2 sprite, "2" stars and a "+2 points" prize.
        ScoreManager.instance.UpdateScore(249, true);
        Bird.position = new Vector3(-1, 100, 0);
        Assert.True(Engine.StepUntil(() => Pipes.Length == 1, 5));
        // 2.5 above the gap's middle puts the bird into the upper pipe.
        Bird.position = new Vector3(-1, Pipes[0].transform.position.y + 2.5f, 0);
        Assert.True(Engine.StepUntil(() => Run.gamePaused, 5));

        int score = Run.theScore;
        Assert.InRange(score, 250, 299);
        Assert.False(Object.FindObjectOfType<ObstacleSpawner>(true).gameObject.activeSelf);
        Assert.True(Wait(() => Got("RoundRobin").Length == 1 && Got("assetLog").Length == 1));
        Assert.Equal($"/RoundRobin/UPLOAD_SCORE {{\"Score\":{score},\"Max Score\":{score},\"Stars\":1.8,\"gameEndReason\":\"player dead\"}}", Got("RoundRobin")[0]);
        Assert.StartsWith("/assetLog?score=40 {\"PointsEarned\":" + score, Got("assetLog")[0]);
        Assert.Equal("EndGame", (string)Outbox(0)["eventType"]);
        Assert.Equal(score, (int)Outbox(0)["eventData"]["eventData"]["score"]);

        Engine.Step(3.5f);
        Assert.Equal("star_2", GameObject.Find("Star").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(GameObject.Find("EndPanel").activeSelf);
        Assert.Equal("SCORE: " + score, GameObject.Find("EndScore").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("BEST: " + score, GameObject.Find("EndBest").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("2", GameObject.Find("StarsText").GetComponent<TextMeshProUGUI>().text);
        Assert.True(GameObject.Find("NewRecord").activeSelf);
        // Once the end panel is up, time is stopped.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(score, PlayerPrefs.GetFloat(GameKeys.FlappyBird + "_HighScore"));
        Assert.Equal("+2 points", Object.FindObjectOfType<Games.Cysariopali.StarPrize>().child3DText.text);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public void ABirdThatDiesInAGapKeepsTheScoreItsGameOverReported()
    {
        Load();
        Bird.position = new Vector3(-1, 100, 0);
        Assert.True(Engine.StepUntil(() => Pipes.Length == 1, 5));
        var pipe = Pipes[0];
        Bird.position = new Vector3(-1, pipe.transform.position.y, 0);
        Assert.True(Engine.StepUntil(() => pipe.transform.position.x < -0.8f, 5));
        // Moving the bird up by 0.9 while the pipe passes under it makes it hit inside the gap.
        Bird.position += new Vector3(0, 0.9f, 0);
        Assert.True(Engine.StepUntil(() => AndroidPlatform.Outbox.Count == 1, 1));
        // One more second of play checks that the score stops once the end has been reported.
        Bird.position = new Vector3(-1, 100, 0);
        Engine.Step(1);
        Assert.Equal((int)Outbox(0)["eventData"]["eventData"]["score"], ScoreManager.instance.GetScore());
    }

    [Fact]
    public void FallingToTheGroundEndsTheRunAndAContinueGoesOnWithADoubledScore()
    {
        Load();
        // A single flap and then no input: the bird drops below -3.5 and the run ends.
        Input.PressKey(KeyCode.Space); Engine.Frame();
        Assert.True(Engine.StepUntil(() => Run.gamePaused, 5));
        Assert.True(Bird.position.y < -3.5f);
        Assert.True(Wait(() => Got("RoundRobin").Length == 1));

        // A continue resumes play with the spawner on and the continue count at 2.
        Run.ResumeGame();
        Bird.position = new Vector3(-1, 100, 0);
        Assert.Equal(2, Run.continueCount);
        Assert.True(Object.FindObjectOfType<ObstacleSpawner>().isActiveAndEnabled);
        Engine.Step(2f);
        Assert.False(Run.gamePaused);
        // The bird is put at -4.5 with no speed so it reaches the ground within one second; the
        // final score is then twice the run score and earns 5 stars.
        Bird.position = new Vector3(-1, -4.5f, 0);
        Bird.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Assert.True(Engine.StepUntil(() => Run.gamePaused, 1));
        Assert.Equal(Run.theScore * 2, GameManager.FinalScore);
        Assert.True(Wait(() => Got("RoundRobin").Length == 2));
        Assert.Contains("\"Stars\":5,", Got("RoundRobin")[1]);
    }

    [Fact]
    public void PlatformStartAndNoLivesMessagesReachTheGame()
    {
        Load();
        // The launch message sets the user score to 12, and StartGame writes a start line to the
        // text log.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 1, new { boardInfo = "b", score = 12 }));
        Send("CommunicationCtrl", "StartGame");
        Assert.Equal(12, UserData.score);
        Assert.Contains(File.ReadAllLines(Path.Combine(persistent, "Logs", "temp.txt")), l => l.Contains("start"));

        // Code 1 opens the handler for having no lives.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.FlappyBird, 1, ""));
        var lives = UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.noLivesAvailableHandler;
        Assert.True(lives.gameObject.activeSelf);
    }
}
